/*
 * Base for shell context-menu extensions. Each subclass supplies its selected items, a transformed
 * string view of them, and its menu items. Click handlers pass the work to the desktop-search
 * executable by starting it with a command-line switch. All selected values are joined with '|'
 * into one quoted argument.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.IO;
    using global::System.Runtime.InteropServices;
    using global::System.Windows.Forms;

    using Priritia.DesktopSearch.ShellContextMenu.Resources;

    [ComVisible(false)]
    public abstract class BaseMenuExtension : IBaseMenuExtension
    {
        internal abstract IEnumerable<string> TransformSelectedItemPaths { get; }

        /// <summary>
        /// Joins the transformed values with '|'. For example, folders C:\A and C:\B become
        /// "C:\A|C:\B", and an empty sequence gives an empty string.
        /// </summary>
        internal string AggregatedSelectedItemPaths => string.Join("|", TransformSelectedItemPaths);

        internal abstract bool IsMultiSelection { get; }

        public abstract IList<IBaseSelectedItem> SelectedItemPaths { get; }

        internal void PostCommandToCdsProcess(string command, string argument)
        {
            try
            {
                // The executable is found under the installation directory. The arguments take the
                // form /addfolder="C:\A|C:\B".
                var startInfo = new ProcessStartInfo(Path.Combine(ResourcesHelper.CdsInstallationDirectory(),
                    "Priritia.DesktopSearch.exe"), $"{command}=\"{argument}\"");

                Process.Start(startInfo);
                Logging.Log($"Command post: {startInfo.FileName} {startInfo.Arguments}");
            }
            catch (Exception exc)
            {
                // A failure in the try block, such as resolving the directory or starting the
                // process, is logged and not rethrown. Success is logged only after Process.Start
                // returns.
                Logging.LogError(
                    $"Unable to process Shell command: \"{command}\", with arguments: \"{argument}\"",
                    exc);
            }
        }

        public abstract bool CanShowMenu();

        public abstract ToolStripItem[] CreateMenu();
    }
}
