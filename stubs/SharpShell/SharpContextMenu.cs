// Stand-in for SharpShell's context menu handler base. Initialize and QueryContextMenu take the place
// of the COM calls that Explorer makes (IShellExtInit.Initialize, IContextMenu.QueryContextMenu).
using System.Collections.Generic;
using System.Windows.Forms;

namespace SharpShell.SharpContextMenu
{
    public abstract class SharpContextMenu
    {
        protected IEnumerable<string> SelectedItemPaths { get; private set; }

        protected string FolderPath { get; private set; }

        public void Initialize(string folderPath, IEnumerable<string> selectedItemPaths)
        {
            FolderPath = folderPath;
            SelectedItemPaths = selectedItemPaths;
        }

        public ContextMenuStrip QueryContextMenu()
        {
            return CanShowMenu() ? CreateMenu() : null;
        }

        protected abstract bool CanShowMenu();

        protected abstract ContextMenuStrip CreateMenu();
    }
}
