/*
 * Supplies the captions and icons for the add-folder menu entries, in singular or plural form
 * depending on how many items are selected. The selection list passes through the constructor to
 * the base class, which exposes it as SelectedItemPaths. Every text and image getter below asks
 * IsMultiSelection, so all entries agree in number.
 */
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Folders;
using Priritia.DesktopSearch.ShellContextMenu.Resources;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Priritia.DesktopSearch.ShellContextMenu.Folders.MenuExtensions
{
    [ComVisible(false)]
    public class AddFolderMenuExtension : BaseAddFolderMenuExtension
    {
        public AddFolderMenuExtension(IList<IBaseSelectedItem> selectedItemPaths)
            : base(selectedItemPaths)
        {
        }

        internal override bool IsMultiSelection
        {
            get
            {
                // Zero or one item counts as a single selection; a null list would throw here.
                return (SelectedItemPaths.Count > 1);
            }
        }

        internal override string AddFolderText
        {
            get
            {
                return (IsMultiSelection ? UI.AddFolders : UI.AddFolder);
            }
        }

        internal override string AddRootFolderText
        {
            get
            {
                return (IsMultiSelection ? UI.AddRootFolders : UI.AddRootFolder);
            }
        }

        internal override Bitmap AddFolderImage
        {
            get
            {
                return (IsMultiSelection ? UI.icon_folders_add : UI.icon_folder_add);
            }
        }

        internal override Bitmap AddRootFolderImage
        {
            get
            {
                // Same icon as the plain add entry, so only the caption tells the two entries
                // apart.
                return (IsMultiSelection ? UI.icon_folders_add : UI.icon_folder_add);
            }
        }
    }
}
