/*
 * Prefixes every shell menu message before handing it to SharpShell's diagnostic logging.
 */
using System;

namespace Priritia.DesktopSearch.ShellContextMenu.Base
{
    internal static class Logging
    {
        public static void Log(string message)
        {
            SharpShell.Diagnostics.Logging.Log("Priritia Shell Menu: " + message);
        }

        public static void LogError(string message, Exception exception = null)
        {
            SharpShell.Diagnostics.Logging.Error("Priritia Shell Menu: " + message, exception);
        }

        public static void LogWarning(string message, Exception exception = null)
        {
            // Unlike LogError, the exception object is not passed on; only its message is appended
            // after a space, and nothing is added when it is null.
            SharpShell.Diagnostics.Logging.Log("Priritia Shell Menu: Warning: " + message + (exception == null ? string.Empty : " " + exception.Message));
        }
    }
}
