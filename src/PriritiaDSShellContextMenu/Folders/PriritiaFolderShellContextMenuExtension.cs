/*
 * Context menu extension attached to drives, directories and the blank area inside an open folder.
 * Its working root depends on the selection: one chosen folder is used itself, several chosen
 * items give the parent of the first, and no usable selection falls back to the open folder
 * (FolderPath). A blank result gives null.
 */
using Priritia.DesktopSearch.ShellContextMenu.Base;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.System.IO;
using Priritia.DesktopSearch.ShellContextMenu.Folders.MenuExtensions;
using SharpShell.Attributes;
using System.Linq;
using System.Runtime.InteropServices;

namespace Priritia.DesktopSearch.ShellContextMenu.Folders
{
    [ComVisible(true)]
    [COMServerAssociation(AssociationType.Drive)]
    [COMServerAssociation(AssociationType.DirectoryBackground)]
    [COMServerAssociation(AssociationType.Directory)]
    public class PriritiaFolderShellContextMenuExtension : BaseShellContextMenuExtension
    {
        /// <summary>
        /// Get the root working path of the selected item.
        /// </summary>
        internal override IBaseSelectedItem RootPath
        {
            get
            {
                string path = null;

                if (SelectedItemPaths != null)
                {
                    // The do/while(false) gives a single pass that break can leave early, which
                    // skips the parent lookup when the first path is blank.
                    do
                    {
                        path = SelectedItemPaths.FirstOrDefault();

                        if (string.IsNullOrWhiteSpace(path))
                        {
                            break;
                        }

                        // Selecting C:\data\a and C:\data\b gives C:\data, taken from the first
                        // item only.
                        if (SelectedItemPaths.Count() > 1)
                        {
                            path = path.SafeGetDirectoryName();
                        }
                    } while (false);
                }

                // A whitespace-only first path is not empty, so it skips this fallback and ends as
                // null below.
                if (string.IsNullOrEmpty(path))
                {
                    path = FolderPath;
                }

                if (string.IsNullOrWhiteSpace(path))
                {
                    return null;
                }

                return new BaseSelectedItem(MenuExtensionType.Directory, path);
            }
        }

        /// <summary>
        /// Return if the selection come from right click on the background of
        /// a working folder.
        /// </summary>
        internal override bool CurrentSelectionIsFromBackground
        {
            get
            {
                // True only when nothing is selected but a folder is open.
                return ((SelectedItemPaths == null || !SelectedItemPaths.Any())
                    && !string.IsNullOrWhiteSpace(FolderPath));
            }
        }
    }
}
