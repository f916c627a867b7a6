/*
 * Context menu extension attached by the shell to every file and folder. Its working root is the
 * directory that holds the first selected item, marked as a directory entry, and it is null when
 * nothing is selected.
 */
using Priritia.DesktopSearch.ShellContextMenu.Base;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.System.IO;
using SharpShell.Attributes;
using System.Linq;
using System.Runtime.InteropServices;

namespace Priritia.DesktopSearch.ShellContextMenu.Files
{
    [ComVisible(true)]
    [COMServerAssociation(AssociationType.AllFilesAndFolders)]
    [COMServerAssociation(AssociationType.AllFiles)]
    public class PriritiaFileShellContextMenuExtension : BaseShellContextMenuExtension
    {
        /// <summary>
        /// Get the root working path of the selected item.
        /// </summary>
        internal override IBaseSelectedItem RootPath
        {
            get
            {
                if (SelectedItemPaths == null || !SelectedItemPaths.Any())
                {
                    return null;
                }

                return new BaseSelectedItem(MenuExtensionType.Directory, SelectedItemPaths.First().SafeGetDirectoryName());
            }
        }
    }
}
