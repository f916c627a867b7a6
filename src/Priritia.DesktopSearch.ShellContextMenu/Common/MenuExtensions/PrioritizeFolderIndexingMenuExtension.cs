/*
 * Offers one context menu entry that posts a prioritize indexing command to the Cds process. With
 * exactly one selected item, the entry targets that item's path. With none or several, it switches
 * to the parent folder wording and targets the root item instead. The multi-selection flag drives
 * visibility, text, icon and the path list together, and a click posts the command through the
 * base class with the aggregated paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Folders;
using Priritia.DesktopSearch.ShellContextMenu.Resources;

namespace Priritia.DesktopSearch.ShellContextMenu.Common.MenuExtensions
{
    /// <summary>
    /// Menu extension to prioritize the folder indexing
    /// </summary>
    [ComVisible(false)]
    public class PrioritizeFolderIndexingMenuExtension :
        BaseFolderMenuExtension
    {
        private readonly IBaseSelectedItem m_rootItem;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootItem">The selected item.</param>
        public PrioritizeFolderIndexingMenuExtension(IBaseSelectedItem rootItem) : base(new List<IBaseSelectedItem>())
        {
            m_rootItem = rootItem;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootItem">The root item.</param>
        /// <param name="selectedItemPaths">List of selected items</param>
        public PrioritizeFolderIndexingMenuExtension(IBaseSelectedItem rootItem, IList<IBaseSelectedItem> selectedItemPaths)
            : base(selectedItemPaths)
        {
            m_rootItem = rootItem;
        }

        /// <summary>
        /// An empty selection counts as multi-selection, so an instance built with only a root item
        /// falls back to that root item.
        /// </summary>
        internal override bool IsMultiSelection => !SelectedItemPaths.Any() || SelectedItemPaths.Count > 1;
        
        /// <summary>
        /// Whether or not the menu can be shown, given the selection
        /// </summary>
        /// <returns><c>true</c> if the menu can be shown, <c>false</c> otherwise</returns>
        public override bool CanShowMenu()
        {
            // && binds tighter than ||, so this reads as (multi and root present) or exactly one
            // selected. Example: three items with no root gives false, one item with no root gives
            // true, and no items with a root gives true.
            return IsMultiSelection && m_rootItem != null || SelectedItemPaths.Count == 1;
        }

        /// <summary>
        /// Create the menu
        /// </summary>
        /// <returns>The menu which has been created</returns>
        public override ToolStripItem[] CreateMenu()
        {
            var result = new List<ToolStripItem>();

            var prioritizeMenuItem = !IsMultiSelection
                                         ? new ToolStripMenuItem
                                           {
                                               Text = UI.PrioritizeFolderIndexing,
                                               Image = UI.icon_folder_priority
                                           }
                                         : new ToolStripMenuItem
                                           {
                                               Text = UI.PrioritizeParentFolderIndexing,
                                               Image = UI.icon_folder_parent_priority
                                           };

            // The lambda runs only when the user clicks, so the aggregated paths are read at click
            // time rather than when the menu is built.
            prioritizeMenuItem.Click += (sender, args) => PrioritizeFolderIndexing();
            result.Add(prioritizeMenuItem);
            return result.ToArray();
        }

        /// <summary>
        /// Single mode yields the one selected path. Multi mode ignores the selection and yields
        /// only the root path, which CanShowMenu requires to be non-null before the menu can be
        /// shown.
        /// </summary>
        internal override IEnumerable<string> TransformSelectedItemPaths =>
            !IsMultiSelection
                ? SelectedItemPaths.Select(selectedItemPath => selectedItemPath.Path)
                : new List<string> { m_rootItem.Path };
        
        private void PrioritizeFolderIndexing()
        {
            PostCommandToCdsProcess("/prioritizefolderindexing", AggregatedSelectedItemPaths);
        }

        private void OnPrioritizeFolderIndexing(object sender, EventArgs args)
        {
            PrioritizeFolderIndexing();
        }
    }
}
