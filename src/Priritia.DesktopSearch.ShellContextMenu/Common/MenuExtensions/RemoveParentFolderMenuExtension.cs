using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Folders;
using Priritia.DesktopSearch.ShellContextMenu.Resources;

namespace Priritia.DesktopSearch.ShellContextMenu.Common.MenuExtensions
{
    /// <summary>
    /// Menu extension to remove the parent folder
    /// </summary>
    [ComVisible(false)]
    public class RemoveParentFolderMenuExtension : 
        BaseRemoveFolderMenuExtension
    {
        private readonly IBaseSelectedItem m_rootItem;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootItem">The selected item.</param>
        public RemoveParentFolderMenuExtension(IBaseSelectedItem rootItem) : base(new List<IBaseSelectedItem>())
        {
            m_rootItem = rootItem;
        }

        /// <summary>
        /// Whether or not the menu can be shown, given the selection
        /// </summary>
        /// <returns><c>true</c> if the menu can be shown, <c>false</c> otherwise</returns>
        public override bool CanShowMenu()
        {
            return (m_rootItem != null) && base.CanShowMenu();
        }

        internal override IEnumerable<string> TransformSelectedItemPaths =>
            new List<string> { m_rootItem.Path };

        internal override bool IsMultiSelection { get; }

        internal override string RemoveFolderText => UI.RemoveParentFolder;

        internal override string RemoveRootFolderText => UI.RemoveRootParentFolder;

        internal override Bitmap RemoveFolderImage => UI.icon_folder_parent_remove;

        internal override Bitmap RemoveRootFolderImage => UI.icon_folder_parent_remove;
    }
}
