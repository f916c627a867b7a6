/*
 * Builds the Windows shell context menu for the current selection. It sorts the selected paths
 * into files or directories, asks a factory for the matching menu extensions, and merges the menus
 * of those that can show into one submenu named after the application. The extension list is built
 * on first access to MenuExtensions and then reused by both CanShowMenu and CreateMenu. One static
 * ContextMenuStrip is shared by all instances and guarded by a lock, and CreateMenu empties it
 * before adding the new submenu. Subclasses override RootPath and CurrentSelectionIsFromBackground
 * to describe a click on a folder's background.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Runtime.InteropServices;
    using global::System.Windows.Forms;

    using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
    using Priritia.DesktopSearch.ShellContextMenu.Resources;
    using Priritia.DesktopSearch.ShellContextMenu.System.Globalization;

    using SharpShell.SharpContextMenu;

    /// <summary>
    /// Windows Shell context menu handler.
    /// </summary>
    [ComVisible(false)]
    public abstract class BaseShellContextMenuExtension : SharpContextMenu
    {
        /// <summary>
        /// Guards every read and write of the shared static strip, since all handler instances
        /// reuse it.
        /// </summary>
        private static readonly object ContextMenuStripLock = new object();

        /// <summary>
        /// Selections at or above this count skip per-path checks and get only the common menus.
        /// </summary>
        private const int MaxPathSelectionCount = 16;

        private static ContextMenuStrip s_contextMenuStrip;
        /// <summary>
        /// Filled on the first read of MenuExtensions, so later reads in the same instance return
        /// this list without classifying the selection again.
        /// </summary>
        private IList<IBaseMenuExtension> m_menuExtensions;

        internal IList<IBaseMenuExtension> MenuExtensions
        {
            get
            {
                if (m_menuExtensions != null)
                {
                    return m_menuExtensions;
                }

                m_menuExtensions = GenerateMenuExtensions();
                return m_menuExtensions;
            }
        }

        /// <summary>
        /// Null unless a subclass overrides it; it is passed to the factory in every branch.
        /// </summary>
        internal virtual IBaseSelectedItem RootPath => null;

        /// <summary>
        /// When true and the selection resolves to directories, RootPath replaces the selected
        /// paths as the only item.
        /// </summary>
        internal virtual bool CurrentSelectionIsFromBackground => false;

        /// <summary>
        /// Determine whether the context menu should be shown or not.
        /// </summary>
        /// <returns>Returns whether the context menu should be shown or not.</returns>
        protected override bool CanShowMenu()
        {
            try
            {
                // The menu shows if at least one extension can show. Any exception hides the menu
                // instead of reaching the shell.
                return MenuExtensions.Any(menuExtension => menuExtension.CanShowMenu());
            }
            catch (Exception exc)
            {
                Logging.LogError("Error occur while processing CanShowMenu method.", exc);
                return false;
            }
        }

        /// <summary>
        /// Create the context menu.
        /// </summary>
        /// <returns>
        /// Return the context menu.
        /// </returns>
        protected override ContextMenuStrip CreateMenu()
        {
            // Runs before the try block, so the strip holds no items from the previous call even
            // if building fails below.
            ReinitializeContextMenuStrip();

            try
            {
                // Applied first so that culture-dependent text built below follows the configured
                // UI language.
                InitializeAppCulture();

                var mainMenuItem = new ToolStripMenuItem
                {
                    Text = Config.ApplicationName,
                    Image = UI.ShellIcon
                };

                for (var menuIndex = 0; menuIndex < MenuExtensions.Count; menuIndex++)
                {
                    if (MenuExtensions[menuIndex].CanShowMenu())
                    {
                        mainMenuItem.DropDownItems.AddRange(MenuExtensions[menuIndex].CreateMenu());

                        // The check uses the last index in the list, not the last extension that
                        // shows. With three extensions where only the third cannot show, a
                        // separator still follows the second one's items.
                        if (menuIndex < MenuExtensions.Count - 1)
                        {
                            mainMenuItem.DropDownItems.Add(new ToolStripSeparator());
                        }
                    }
                }

                lock (ContextMenuStripLock)
                {
                    s_contextMenuStrip.Items.Add(mainMenuItem);
                }

                Logging.Log("Contextual menu created");
            }
            catch (Exception exc)
            {
                Logging.LogError("Error occur while processing CreateMenu method.", exc);
            }

            // After a failure before the add, the returned strip has no items because it was
            // cleared at the start.
            lock (ContextMenuStripLock)
            {
                return s_contextMenuStrip;
            }
        }

        private void ReinitializeContextMenuStrip()
        {
            try
            {
                if (s_contextMenuStrip != null)
                {
                    lock (ContextMenuStripLock)
                    {
                        // Each old item is disposed and the collection is then emptied, so every
                        // call starts from a blank strip.
                        for (var itemIndex = 0; itemIndex < s_contextMenuStrip.Items.Count; itemIndex++)
                        {
                            s_contextMenuStrip.Items[itemIndex].Dispose();
                        }

                        s_contextMenuStrip.Items.Clear();
                    }
                }
                else
                {
                    lock (ContextMenuStripLock)
                    {
                        // Created only on the first call; later calls reuse this instance.
                        s_contextMenuStrip = new ContextMenuStrip();
                    }
                }
            }
            catch (Exception exc)
            {
                Logging.LogError("Error occur while processing ReinitializeContextMenuStrip method.", exc);
            }
        }

        private IList<IBaseMenuExtension> GenerateMenuExtensions()
        {
            try
            {
                IList<IBaseMenuExtension> menuExtensions;

                // For example, twenty selected files give only the common menus, and no attributes
                // are read for any path.
                if (SelectedItemPaths.Count() >= MaxPathSelectionCount)
                {
                    menuExtensions = new BaseMenuExtensionFactory().GetCommonExtensionMenus(RootPath);
                }
                else
                {
                    var selectedItems = GenerateSelectedItems(out var menuExtensionType);

                    // A background click on a folder acts on the folder itself rather than on its
                    // contents.
                    if (CurrentSelectionIsFromBackground && menuExtensionType == MenuExtensionType.Directory)
                    {
                        menuExtensions = new BaseMenuExtensionFactory().GetExtensionMenus(RootPath,
                            new List<IBaseSelectedItem>
                            {
                                RootPath
                            },
                            menuExtensionType);
                    }
                    else
                    {
                        // A mixed or unreadable selection returns None with an empty list. An
                        // empty selection returns Directory with no items. Both cases fall back to
                        // the common menus.
                        menuExtensions =
                            selectedItems.Any() && menuExtensionType != MenuExtensionType.None
                                ? new BaseMenuExtensionFactory().GetExtensionMenus(RootPath, selectedItems, menuExtensionType)
                                : new BaseMenuExtensionFactory().GetCommonExtensionMenus(RootPath);
                    }
                }

                Logging.Log("Shell Extension menus generated.");
                return menuExtensions;
            }
            catch (Exception exc)
            {
                Logging.LogError("Error occur while generating menu extensions.", exc);
                // An empty list makes CanShowMenu return false, so the menu is not shown.
                return new List<IBaseMenuExtension>();
            }
        }

        /// <summary>
        /// Sorts each path by its file attributes and sets the shared type through the out
        /// parameter. The loop stops as soon as both kinds have been seen.
        /// </summary>
        private IList<IBaseSelectedItem> GenerateSelectedItems(out MenuExtensionType menuExtensionType)
        {
            var selectedPaths = new List<IBaseSelectedItem>();
            var hasFiles = false;
            var hasDirectories = false;

            foreach (var path in SelectedItemPaths)
            {
                try
                {
                    var fileAttributes = File.GetAttributes(path);

                    if (fileAttributes.HasFlag(FileAttributes.Directory))
                    {
                        hasDirectories = true;
                        selectedPaths.Add(new BaseSelectedItem(MenuExtensionType.Directory, path));
                    }
                    else
                    {
                        hasFiles = true;
                        selectedPaths.Add(new BaseSelectedItem(MenuExtensionType.File, path));
                    }
                }
                catch (FileNotFoundException)
                {
                    // A missing file is still treated as a file, and a missing directory (below)
                    // as a directory.
                    hasFiles = true;
                    selectedPaths.Add(new BaseSelectedItem(MenuExtensionType.File, path));
                }
                catch (DirectoryNotFoundException)
                {
                    hasDirectories = true;
                    selectedPaths.Add(new BaseSelectedItem(MenuExtensionType.Directory, path));
                }
                catch (Exception)
                {
                    // Any other error, such as denied access, sets both flags, so the check below
                    // ends with None.
                    hasFiles = true;
                    hasDirectories = true;
                }

                if (hasFiles && hasDirectories)
                {
                    menuExtensionType = MenuExtensionType.None;
                    selectedPaths.Clear();
                    return selectedPaths;
                }
            }

            // If no path was seen, neither flag is set, and the result is Directory.
            menuExtensionType = hasFiles ? MenuExtensionType.File : MenuExtensionType.Directory;
            return selectedPaths;
        }

        private void InitializeAppCulture()
        {
            FindUiLanguageCulture().ChangeCurrentCulture();
        }

        private CultureInfo FindUiLanguageCulture()
        {
            try
            {
                // Uses the configured language name, or the installed UI culture if that is null.
                // An invalid name throws and is handled below.
                return new CultureInfo(ResourcesHelper.CdsUiLanguage() ?? CultureInfo.InstalledUICulture.Name);
            }
            catch (Exception exc)
            {
                Logging.LogError("Error occur while loading CDS culture. Uses default Windows culture.", exc);
                return CultureInfo.InstalledUICulture;
            }
        }
    }
}
