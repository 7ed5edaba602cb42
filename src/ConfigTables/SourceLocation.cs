using System;
using System.Diagnostics;
using System.Globalization;

namespace ConfigTables
{
    /// <summary>
    /// Where a log call was made: the first stack frame above the frames of the logging type that
    /// the call went through. Parts that cannot be found read "?".
    /// </summary>
    public class SourceLocation
    {
        const string Unknown = "?";

        string className = Unknown;
        string methodName = Unknown;
        string fileName = Unknown;
        string lineNumber = Unknown;

        public SourceLocation(Type callerStackBoundaryDeclaringType)
        {
            if (callerStackBoundaryDeclaringType == null)
            {
                return;
            }
            StackFrame[] frames = new StackTrace(true).GetFrames();
            if (frames == null)
            {
                return;
            }
            int i = 0;
            // Skip up to the first frame of the boundary type, then past all of its frames.
            while (i < frames.Length && !IsBoundary(frames[i], callerStackBoundaryDeclaringType))
            {
                i++;
            }
            while (i < frames.Length && IsBoundary(frames[i], callerStackBoundaryDeclaringType))
            {
                i++;
            }
            if (i < frames.Length)
            {
                StackFrame frame = frames[i];
                System.Reflection.MethodBase method = frame.GetMethod();
                if (method != null)
                {
                    methodName = method.Name;
                    if (method.DeclaringType != null)
                    {
                        className = method.DeclaringType.FullName;
                    }
                }
                if (frame.GetFileName() != null)
                {
                    fileName = frame.GetFileName();
                    lineNumber = frame.GetFileLineNumber().ToString(NumberFormatInfo.InvariantInfo);
                }
            }
        }

        static bool IsBoundary(StackFrame frame, Type boundary)
        {
            System.Reflection.MethodBase method = frame.GetMethod();
            return method != null && method.DeclaringType == boundary;
        }

        public string GetClassName() { return className; }

        public string GetMethodName() { return methodName; }

        public string GetFileName() { return fileName; }

        public string GetLineNumber() { return lineNumber; }
    }
}
