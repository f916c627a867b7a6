using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Folders;
using Priritia.DesktopSearch.ShellContextMenu.Resources;

namespace Priritia.DesktopSearch.ShellContextMenu.Common.MenuExtensions
{
    /// <summary>
    /// Menu extension to select parent folder
    /// </summary>
    [ComVisible(false)]
    public class AddParentFolderMenuExtension : 
        BaseAddFolderMenuExtension
    {
        private readonly IBaseSelectedItem m_rootItem;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootItem">The selected item.</param>
        public AddParentFolderMenuExtension(IBaseSelectedItem rootItem) : base(new List<IBaseSelectedItem>())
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

        internal override string AddFolderText => UI.AddParentFolder;

        internal override string AddRootFolderText => UI.AddParentRootFolder;

        internal override Bitmap AddFolderImage => UI.icon_folder_parent_add;

        internal override Bitmap AddRootFolderImage => UI.icon_folder_parent_add;
    }
}
