/*
 * Shared two-item menu for adding selected folders to the desktop-search index, either as an
 * ordinary folder or as a root folder. Subclasses supply only the captions and icons. Each click
 * posts /addfolder or /addrootfolder with the distinct selected directory paths joined by '|'.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Folders
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Drawing;
    using global::System.Linq;
    using global::System.Runtime.InteropServices;
    using global::System.Windows.Forms;

    [ComVisible(false)]
    public abstract class BaseAddFolderMenuExtension : BaseFolderMenuExtension
    {
        protected BaseAddFolderMenuExtension(IList<IBaseSelectedItem> selectedItemPaths) : base(selectedItemPaths)
        {
        }

        internal abstract string AddFolderText { get; }

        internal abstract string AddRootFolderText { get; }

        internal abstract Bitmap AddFolderImage { get; }

        internal abstract Bitmap AddRootFolderImage { get; }

        /// <summary>
        /// The menu is shown whatever the selection. With no directories selected it still appears
        /// and posts an empty argument.
        /// </summary>
        public override bool CanShowMenu()
        {
            return true;
        }

        public override ToolStripItem[] CreateMenu()
        {
            var addFolderItem = new ToolStripMenuItem
            {
                Text = AddFolderText,
                Image = AddFolderImage
            };

            // The handler reads AggregatedSelectedItemPaths when clicked, from the list fixed in
            // the constructor.
            addFolderItem.Click += (sender, args) => { AddFolder(); };

            var addRootFolderItem = new ToolStripMenuItem
            {
                Text = AddRootFolderText,
                Image = AddRootFolderImage
            };

            addRootFolderItem.Click += (sender, args) => { AddRootFolder(); };

            return new List<ToolStripItem>
            {
                addFolderItem,
                addRootFolderItem
            }.ToArray();
        }

        private void AddFolder()
        {
            // A launch failure is logged inside PostCommandToCdsProcess and never reaches the
            // menu.
            PostCommandToCdsProcess("/addfolder", AggregatedSelectedItemPaths);
        }

        private void AddRootFolder()
        {
            PostCommandToCdsProcess("/addrootfolder", AggregatedSelectedItemPaths);
        }
    }
}
