// Stand-in for SharpShell's diagnostics log: writes each message to standard error.
using System;

namespace SharpShell.Diagnostics
{
    public static class Logging
    {
        public static void Log(string message)
        {
            Console.Error.WriteLine(message);
        }

        public static void Error(string message, Exception exception)
        {
            Console.Error.WriteLine(exception == null ? message : message + " " + exception);
        }
    }
}
