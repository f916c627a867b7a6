using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Priritia.DesktopSearch.ShellContextMenu.Base;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Files;
using Priritia.DesktopSearch.ShellContextMenu.Resources;

namespace Priritia.DesktopSearch.ShellContextMenu.Files.MenuExtensions
{
    /// <summary>
    /// Menu extension to remove Priritia Desktop Search files extensions
    /// </summary>
    [ComVisible(false)]
    public class RemoveFileExtensionMenuExtension : BaseFileMenuExtension
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectedItemPaths">List of selected items</param>
        public RemoveFileExtensionMenuExtension(IList<IBaseSelectedItem> selectedItemPaths) 
            : base(selectedItemPaths)
        {
        }
        
        internal override bool IsMultiSelection => SelectedItemPaths.Count > 1;

        /// <summary>
        /// Whether or not the menu can be shown, given the selection
        /// </summary>
        /// <returns><c>true</c> if the menu can be shown, <c>false</c> otherwise</returns>
        public override bool CanShowMenu()
        {
            return true;
        }
        
        /// <summary>
        /// Create the menu
        /// </summary>
        /// <returns>The menu which has been created</returns>
        public override ToolStripItem[] CreateMenu()
        {
            var removeItem = !IsMultiSelection
                        ? new ToolStripMenuItem
                          {
                              Text = UI.RemoveExtension,
                              Image = UI.icon_extension_remove
                          }
                        : new ToolStripMenuItem
                          {
                              Text = UI.RemoveExtensions,
                              Image = UI.icon_extensions_remove
                          };

            removeItem.Click += (sender, args) => RemoveExtension();

            return new List<ToolStripItem> { removeItem }.ToArray();
        }

        private void RemoveExtension()
        {
            PostCommandToCdsProcess("/removeextension", AggregatedSelectedItemPaths);
        }

        private void OnRemoveExtension(object sender, EventArgs args)
        {
            RemoveExtension();
        }
    }
}
