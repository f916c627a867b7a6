/*
 * Builds five context menu entries for selected files, one for each extension category: general,
 * property, image, music and video. When clicked, each entry posts its own command string with the
 * aggregated selected paths through the base class; only the command differs between entries.
 * Whether more than one file is selected picks singular or plural text and icons for all five at
 * once, and the menu is offered for any selection.
 */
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
    /// Menu extension to add Priritia Desktop Search files extensions
    /// </summary>
    [ComVisible(false)]
    public class AddFileExtensionMenuExtension : BaseFileMenuExtension
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectedItemPaths">List of selected items</param>
        public AddFileExtensionMenuExtension(IList<IBaseSelectedItem> selectedItemPaths) : base(selectedItemPaths)
        {
        }
        
        /// <summary>
        /// Only two or more items count as multi. For example, one selected file shows the
        /// AddExtension text, while two files show AddExtensions.
        /// </summary>
        internal override bool IsMultiSelection => SelectedItemPaths.Count > 1;

        /// <summary>
        /// Whether or not the menu can be shown, given the selection
        /// </summary>
        /// <returns><c>true</c> if the menu can be shown, <c>false</c> otherwise</returns>
        public override bool CanShowMenu()
        {
            // Returns true for any selection, including an empty one, so whether the entries
            // appear does not depend on what was selected.
            return true;
        }
        
        /// <summary>
        /// Create the menu
        /// </summary>
        /// <returns>The menu which has been created</returns>
        public override ToolStripItem[] CreateMenu()
        {
            // Every entry follows the same pattern: the multi-selection flag picks the singular or
            // plural resource text and icon, and then a click handler is wired with that
            // category's command.
            var addExtensionItem = !IsMultiSelection
                                   ? new ToolStripMenuItem
                                     {
                                         Text = UI.AddExtension,
                                         Image = UI.icon_extension_add
                                     }
                                   : new ToolStripMenuItem
                                     {
                                         Text = UI.AddExtensions,
                                         Image = UI.icon_extensions_add
                                     };

            // Each lambda captures its own command literal, so the string sent on click is fixed
            // for each entry; changing a literal here changes what the Cds process receives.
            addExtensionItem.Click += (sender, args) => AddExtension("/addextension");

            var addImageExtensionItem = !IsMultiSelection
                                        ? new ToolStripMenuItem
                                          {
                                              Text = UI.AddImageExtension,
                                              Image = UI.icon_extension_add
                                          }
                                        : new ToolStripMenuItem
                                          {
                                              Text = UI.AddImageExtensions,
                                              Image = UI.icon_extensions_add
                                          };

            // The image, music and video entries share the general add icons, so only their text
            // and command tell them apart.
            addImageExtensionItem.Click += (sender, args) => AddExtension("/addimageextension");

            var addMusicExtensionItem = !IsMultiSelection
                                        ? new ToolStripMenuItem
                                          {
                                              Text = UI.AddMusicExtension,
                                              Image = UI.icon_extension_add
                                          }
                                        : new ToolStripMenuItem
                                          {
                                              Text = UI.AddMusicExtensions,
                                              Image = UI.icon_extensions_add
                                          };

            addMusicExtensionItem.Click += (sender, args) => AddExtension("/addmusicextension");

            var addVideoExtensionItem = !IsMultiSelection
                                        ? new ToolStripMenuItem
                                          {
                                              Text = UI.AddVideoExtension,
                                              Image = UI.icon_extension_add
                                          }
                                        : new ToolStripMenuItem
                                          {
                                              Text = UI.AddVideoExtensions,
                                              Image = UI.icon_extensions_add
                                          };

            addVideoExtensionItem.Click += (sender, args) => AddExtension("/addvideoextension");

            var addPropertyExtensionItem = !IsMultiSelection
                                           ? new ToolStripMenuItem
                                             {
                                                 Text = UI.AddPropertyExtension,
                                                 Image = UI.icon_extension_add
                                             }
                                           : new ToolStripMenuItem
                                             {
                                                 Text = UI.AddPropertyExtensions,
                                                 Image = UI.icon_extensions_add
                                             };

            addPropertyExtensionItem.Click += (sender, args) => AddExtension("/addpropertyextension");

            // The property entry is placed second even though it is built last; the caller
            // receives the entries in this array order, not the order of construction.
            return
                new List<ToolStripItem>
                {
                    addExtensionItem,
                    addPropertyExtensionItem,
                    addImageExtensionItem,
                    addMusicExtensionItem,
                    addVideoExtensionItem
                }.ToArray();
        }

        /// <summary>
        /// All five entries funnel through here, so adding a category needs only a new item, a new
        /// command literal and its place in the returned list.
        /// </summary>
        private void AddExtension(string command)
        {
            PostCommandToCdsProcess(command, AggregatedSelectedItemPaths);
        }

        /// <summary>
        /// These handlers post the same command strings as the click lambdas above, one per
        /// category; keep the two in step if a literal changes.
        /// </summary>
        private void OnAddExtension(object sender, EventArgs args)
        {
            AddExtension("/addextension");
        }

        private void OnAddPropertyExtension(object sender, EventArgs args)
        {
            AddExtension("/addpropertyextension");
        }

        private void OnAddImageExtension(object sender, EventArgs args)
        {
            AddExtension("/addimageextension");
        }

        private void OnAddMusicExtension(object sender, EventArgs args)
        {
            AddExtension("/addmusicextension");
        }

        private void OnAddVideoExtension(object sender, EventArgs args)
        {
            AddExtension("/addvideoextension");
        }
    }
}
