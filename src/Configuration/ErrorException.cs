using System;

namespace Configuration
{
    /// <summary>
    /// An error of the logging library itself, passed with its diagnostic messages.
    /// </summary>
    [Serializable]
    public class ErrorException : Exception
    {
        public ErrorException()
        {
        }
    }
}
