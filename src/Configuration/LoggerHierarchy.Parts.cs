/*
 * Adds private pieces to two partial classes: LoggerHierarchy gathers appenders from a registry,
 * and ImpersonationSource declares Windows token functions from advapi32 and kernel32.
 */
using System.Collections;
using System.Runtime.InteropServices;
using ConfigTables;

namespace Configuration
{
  public partial class LoggerHierarchy
  {
    /// <summary>
    /// Passes each appender of the container in turn to CollectAppender along with the same list;
    /// an empty container leaves the list unchanged.
    /// </summary>
    private static void CollectAppenders(ArrayList appenders, IAppenderRegistry container)
    {
      foreach (IAppender appender in container.Appenders)
      {
        CollectAppender(appenders, appender);
      }
    }
  }
}

namespace Effects
{
  public partial class ImpersonationSource
  {
    // Windows only (advapi32, kernel32); elsewhere a call fails with DllNotFoundException or
    // EntryPointNotFoundException.
    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref global::System.IntPtr phToken);

    /// <summary>
    /// Copies an existing token handle at the given impersonation level into the ref argument.
    /// </summary>
    [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool DuplicateToken(global::System.IntPtr existingTokenHandle, int securityImpersonationLevel, ref global::System.IntPtr duplicateTokenHandle);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    private static extern bool CloseHandle(global::System.IntPtr handle);
  }
}
