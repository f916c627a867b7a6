/*
 * Extension methods that take the directory or the extension of a path string without letting
 * exceptions escape. Each first calls the matching System.IO.Path method. If that throws, it logs
 * a warning and retries with a plain string search, and any failure there ends in an empty string.
 */
using Priritia.DesktopSearch.ShellContextMenu.Base;
using System;
using System.IO;

namespace Priritia.DesktopSearch.ShellContextMenu.System.IO
{
    internal static class PathExtensions
    {
        /// <summary>
        /// Returns the directory information for the specified path string without throwing an exception.
        /// If something go wrong, try with an alternat method.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string SafeGetDirectoryName(this string path)
        {
            // Blank input returns empty at once, so neither attempt below ever sees null.
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            try
            {
                // For a root such as C:\ this returns null rather than empty.
                return Path.GetDirectoryName(path);
            }
            catch (Exception ex)
            {
                Logging.LogWarning("Error occur while getting directory name. Try with alternate method.", ex);
            }

            try
            {
                var indexLastChar = path.LastIndexOf(Path.DirectorySeparatorChar);

                // Cuts at the last separator, so C:\a\b gives C:\a. A trailing separator, as in
                // C:\a\, fails this test and falls through to empty.
                if ((indexLastChar >= 0) && (indexLastChar < (path.Length - 1)))
                {
                    return path.Substring(0, indexLastChar);
                }
            }
            catch (Exception ex)
            {
                Logging.LogWarning("Error occur while getting directory name from alternate method.", ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the file path extension without throwing an exception.
        /// If something go wrong, try with an alternat method.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string SafeGetExtension(this string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            try
            {
                // The result keeps the leading dot, as in .txt.
                return Path.GetExtension(path);
            }
            catch (Exception ex)
            {
                Logging.LogWarning("Error occur while getting the path file extension. Try with alternate method.", ex);
            }

            try
            {
                var indexLastChar = path.LastIndexOf('.');

                // At least one character must follow the dot: report.txt gives .txt (10 - 6 = 4),
                // while name. gives 1 and so returns empty.
                if ((indexLastChar < 0) || (path.Length - indexLastChar) < 2)
                {
                    return string.Empty;
                }

                if ((indexLastChar >= 0) && (indexLastChar < path.Length))
                {
                    return path.Substring(indexLastChar);
                }
            }
            catch (Exception ex)
            {
                Logging.LogWarning("Error occur while getting the path file extension from alternate method.", ex);
            }

            return string.Empty;
        }
    }
}
