/*
 * Counterpart of the add-folder menu for removing folders from the index. It has two items, one
 * for an ordinary folder and one for a root folder, and subclasses supply their captions and
 * icons. Each click starts the desktop-search executable with /removefolder or /removerootfolder
 * and the distinct directory paths joined by '|'.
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
    public abstract class BaseRemoveFolderMenuExtension : BaseFolderMenuExtension
    {
        protected BaseRemoveFolderMenuExtension(IList<IBaseSelectedItem> selectedItemPaths) : base(selectedItemPaths)
        {
        }

        internal abstract string RemoveFolderText { get; }

        internal abstract string RemoveRootFolderText { get; }

        internal abstract Bitmap RemoveFolderImage { get; }

        internal abstract Bitmap RemoveRootFolderImage { get; }

        /// <summary>
        /// The menu is always offered. With no directories selected, a click still posts an empty
        /// quoted argument, for example /removefolder="".
        /// </summary>
        public override bool CanShowMenu()
        {
            return true;
        }

        public override ToolStripItem[] CreateMenu()
        {
            var removeFolderItem = new ToolStripMenuItem
            {
                Text = RemoveFolderText,
                Image = RemoveFolderImage
            };

            // Each item is bound to its own switch. The first item removes an ordinary folder and
            // the second removes a root folder.
            removeFolderItem.Click += (sender, args) => { RemoveFolder(); };

            var removeRootFolderItem = new ToolStripMenuItem
            {
                Text = RemoveRootFolderText,
                Image = RemoveRootFolderImage
            };

            removeRootFolderItem.Click += (sender, args) => { RemoveRootFolder(); };

            // The array order sets the item order: the folder entry first, then the root-folder
            // entry.
            return new List<ToolStripItem>
            {
                removeFolderItem,
                removeRootFolderItem
            }.ToArray();
        }

        private void RemoveFolder()
        {
            // The argument is built when clicked. A launch failure is only logged by
            // PostCommandToCdsProcess.
            PostCommandToCdsProcess("/removefolder", AggregatedSelectedItemPaths);
        }

        private void RemoveRootFolder()
        {
            PostCommandToCdsProcess("/removerootfolder", AggregatedSelectedItemPaths);
        }
    }
}
