/*
 * Mirrors the add-folder entries for removal, choosing singular or plural captions and icons for
 * the remove-folder and remove-root-folder menu items. The selected items go to the base class
 * through the constructor. Every getter relies on IsMultiSelection, so text and icon switch
 * together.
 */
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Folders;
using Priritia.DesktopSearch.ShellContextMenu.Resources;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Priritia.DesktopSearch.ShellContextMenu.Folders.MenuExtensions
{
    /// <summary>
    /// Kept out of COM, so the shell does not see it as a server of its own.
    /// </summary>
    [ComVisible(false)]
    public class RemoveFolderMenuExtension : BaseRemoveFolderMenuExtension
    {
        public RemoveFolderMenuExtension(IList<IBaseSelectedItem> selectedItemPaths)
            : base(selectedItemPaths)
        {
        }

        internal override bool IsMultiSelection
        {
            get
            {
                // Two or more selected items switch every entry to the plural form, while an empty
                // list stays singular.
                return (SelectedItemPaths.Count > 1);
            }
        }

        internal override string RemoveFolderText
        {
            get
            {
                return (IsMultiSelection ? UI.RemoveFolders : UI.RemoveFolder);
            }
        }

        internal override string RemoveRootFolderText
        {
            get
            {
                return (IsMultiSelection ? UI.RemoveRootFolders : UI.RemoveRootFolder);
            }
        }

        internal override Bitmap RemoveFolderImage
        {
            get
            {
                return (IsMultiSelection ? UI.icon_folders_remove : UI.icon_folder_remove);
            }
        }

        internal override Bitmap RemoveRootFolderImage
        {
            get
            {
                return (IsMultiSelection ? UI.icon_folders_remove : UI.icon_folder_remove);
            }
        }
    }
}
