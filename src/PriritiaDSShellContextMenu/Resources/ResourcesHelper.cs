/*
 * Finds where the desktop search product is installed and which UI language it uses, and exposes
 * the shell context menu's embedded strings and bitmaps. ReadInstallRegValue reads one value under
 * SOFTWARE\<CompanyPathPart>\<EditionPathPart> from the local-machine registry. On a 64-bit OS it
 * tries the LocalMachine64 view first and then the LocalMachine32 view, and it falls back to a
 * caller-supplied default. Config supplies the two path parts, so the registry key and the default
 * install folder both depend on Config's resources. UI and Config each create one ResourceManager
 * lazily and pass an optional culture override to every lookup.
 */
using Priritia.DesktopSearch.ShellContextMenu.Base;
using Priritia.DesktopSearch.ShellContextMenu.System.Registry;
using System;
using System.Globalization;
using System.IO;

namespace Priritia.DesktopSearch.ShellContextMenu.Resources
{
    /// <summary>
    /// Static helpers that turn registry values into settings, always returning something usable: a
    /// found value, or the caller's default when the value is missing, empty or unreadable.
    /// </summary>
    public static class ResourcesHelper
    {
        /// <summary>
        /// Returns the InstallDir value, or Program Files combined with the company and edition
        /// parts when it is absent. The default path is built before ReadInstallRegValue runs,
        /// outside its try block, so an exception thrown while building it (for example from
        /// Path.Combine) reaches the caller instead of being logged.
        /// </summary>
        public static string CdsInstallationDirectory()
        {
            return ReadInstallRegValue("InstallDir", Path.Combine(ProgramFiles(), Config.CompanyPathPart, Config.EditionPathPart));
        }

        /// <summary>
        /// Returns the stored UILanguage string as is, without checking it against any list of
        /// languages; only a missing or empty value or a read failure yields "en".
        /// </summary>
        public static string CdsUiLanguage()
        {
            return ReadInstallRegValue("UILanguage", "en");
        }

        /// <summary>
        /// Lookup order is the view chosen by Environment.Is64BitOperatingSystem, then the 32-bit
        /// view (only on a 64-bit OS), then defaultValue. Example: on a 64-bit OS, UILanguage is
        /// missing in the 64-bit view but "de" in the 32-bit view, so the result is "de". If it is
        /// missing in both, the result is defaultValue.
        /// </summary>
        public static string ReadInstallRegValue(string valueName, string defaultValue)
        {
            try
            {
                // Holds the result of whichever lookup ran last; the later checks test it for null
                // or empty, so the first lookup's result decides whether the second one runs.
                string value;

                // On a 32-bit OS this is already the 32-bit view, and it is the only lookup made.
                // The using block disposes the manager before any second manager is created.
                using (var registryManager = new RegistryManager(Environment.Is64BitOperatingSystem ? RegistryWrap.LocalMachine64 : RegistryWrap.LocalMachine32))
                {
                    // Passes null rather than defaultValue as the default, so that "not found"
                    // stays visible to the IsNullOrEmpty checks below instead of being hidden
                    // behind the caller's default.
                    value = ReadString(registryManager, valueName, null);
                }

                // CDS can yet be installed in a 32bit mode on a 64bit OS. Try to read the registry in 32bit.
                if (string.IsNullOrEmpty(value) && Environment.Is64BitOperatingSystem)
                {
                    // The Is64BitOperatingSystem test in the condition keeps this from re-reading
                    // the same 32-bit view that the first lookup already used on a 32-bit OS.
                    using (var registryManager = new RegistryManager(RegistryWrap.LocalMachine32))
                    {
                        value = ReadString(registryManager, valueName, null);
                    }
                }

                // An empty string stored in the registry is treated the same as a missing value,
                // so callers never receive "" from this method.
                if (string.IsNullOrEmpty(value))
                {
                    value = defaultValue;
                }

                return value;
            }
            catch (Exception ex)
            {
                // Logs the value name together with the exception, so a failure can be traced to
                // the setting being read.
                Logging.LogError("Error occur while reading resource name: " + valueName, ex);
                // An exception from either lookup discards any value read before it; the caller
                // gets defaultValue, the same result as a missing value.
                return defaultValue;
            }
        }

        /// <summary>
        /// Builds the subkey relative to the manager's root hive. Example: with CompanyPathPart "A"
        /// and EditionPathPart "B", it reads valueName under SOFTWARE\A\B.
        /// </summary>
        private static string ReadString(RegistryManager registryManager, string valueName, string defaultValue)
        {
            return registryManager.ReadString("SOFTWARE\\" + Config.CompanyPathPart + "\\" + Config.EditionPathPart, valueName, defaultValue);
        }

        /// <summary>
        /// Environment resolves this folder according to the bitness of the running process, so a
        /// 32-bit process on 64-bit Windows gets the x86 Program Files folder.
        /// </summary>
        private static string ProgramFiles()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        }
    }

    /// <summary>
    /// Strongly typed accessor for the context menu's text and images. Each property performs a
    /// fresh lookup through the shared ResourceManager. String properties return whatever GetString
    /// yields, which is null for a name missing from the resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UI
    {
        /// <summary>
        /// Created on first use by the ResourceManager getter. There is no lock, so two threads
        /// accessing it first at the same moment may each create a manager; the last assignment is
        /// the one kept, and both read the same embedded resources.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null until Culture is set. While it is null, ResourceManager uses the calling thread's
        /// CurrentUICulture for each lookup.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UI()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Lazy creation: nothing is loaded from the assembly until the first property is
                // read.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must equal the embedded resource's manifest name. If the
                    // namespace or the .resx file is renamed without changing this string, lookups
                    // fail with a missing-manifest-resource exception on first use.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Priritia.DesktopSearch.ShellContextMenu.Resources.UI", typeof(UI).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                // Static, so assigning it changes every later lookup through UI on all threads,
                // not only the caller's.
                resourceCulture = value;
            }
        }

        public static string AddExtension
        {
            get
            {
                // Each string getter follows the same pattern: the key equals the property name,
                // and resourceCulture selects a satellite translation when one exists, else the
                // neutral resources are used.
                return ResourceManager.GetString("AddExtension", resourceCulture);
            }
        }

        public static string AddExtensions
        {
            get
            {
                return ResourceManager.GetString("AddExtensions", resourceCulture);
            }
        }

        public static string AddFolder
        {
            get
            {
                return ResourceManager.GetString("AddFolder", resourceCulture);
            }
        }

        public static string AddFolders
        {
            get
            {
                return ResourceManager.GetString("AddFolders", resourceCulture);
            }
        }

        public static string AddImageExtension
        {
            get
            {
                return ResourceManager.GetString("AddImageExtension", resourceCulture);
            }
        }

        public static string AddImageExtensions
        {
            get
            {
                return ResourceManager.GetString("AddImageExtensions", resourceCulture);
            }
        }

        public static string AddMusicExtension
        {
            get
            {
                return ResourceManager.GetString("AddMusicExtension", resourceCulture);
            }
        }

        public static string AddMusicExtensions
        {
            get
            {
                return ResourceManager.GetString("AddMusicExtensions", resourceCulture);
            }
        }

        public static string AddParentFolder
        {
            get
            {
                return ResourceManager.GetString("AddParentFolder", resourceCulture);
            }
        }

        public static string AddParentRootFolder
        {
            get
            {
                return ResourceManager.GetString("AddParentRootFolder", resourceCulture);
            }
        }

        public static string AddPropertyExtension
        {
            get
            {
                return ResourceManager.GetString("AddPropertyExtension", resourceCulture);
            }
        }

        public static string AddPropertyExtensions
        {
            get
            {
                return ResourceManager.GetString("AddPropertyExtensions", resourceCulture);
            }
        }

        public static string AddRootFolder
        {
            get
            {
                return ResourceManager.GetString("AddRootFolder", resourceCulture);
            }
        }

        public static string AddRootFolders
        {
            get
            {
                return ResourceManager.GetString("AddRootFolders", resourceCulture);
            }
        }

        public static string AddVideoExtension
        {
            get
            {
                return ResourceManager.GetString("AddVideoExtension", resourceCulture);
            }
        }

        public static string AddVideoExtensions
        {
            get
            {
                return ResourceManager.GetString("AddVideoExtensions", resourceCulture);
            }
        }

        public static string ExportImageOcrFile
        {
            get
            {
                return ResourceManager.GetString("ExportImageOcrFile", resourceCulture);
            }
        }

        public static string ExportPdfOcrFile
        {
            get
            {
                return ResourceManager.GetString("ExportPdfOcrFile", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap icon_extension_add
        {
            get
            {
                // GetObject returns object. A missing key yields null, and the cast to Bitmap
                // passes null through; an entry of another type would make the cast throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject("icon_extension_add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_extension_exportocr
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_extension_exportocr", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_extension_remove
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_extension_remove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_extensions_add
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_extensions_add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_extensions_remove
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_extensions_remove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_folder_add
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_folder_add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_folder_parent_add
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_folder_parent_add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_folder_parent_priority
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_folder_parent_priority", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_folder_parent_remove
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_folder_parent_remove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_folder_priority
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_folder_priority", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_folder_remove
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_folder_remove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_folders_add
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_folders_add", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_folders_remove
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_folders_remove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_search
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_search", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap icon_search_parent
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_search_parent", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string PrioritizeFolderIndexing
        {
            get
            {
                return ResourceManager.GetString("PrioritizeFolderIndexing", resourceCulture);
            }
        }

        public static string PrioritizeParentFolderIndexing
        {
            get
            {
                return ResourceManager.GetString("PrioritizeParentFolderIndexing", resourceCulture);
            }
        }

        public static string RemoveExtension
        {
            get
            {
                return ResourceManager.GetString("RemoveExtension", resourceCulture);
            }
        }

        public static string RemoveExtensions
        {
            get
            {
                return ResourceManager.GetString("RemoveExtensions", resourceCulture);
            }
        }

        public static string RemoveFolder
        {
            get
            {
                return ResourceManager.GetString("RemoveFolder", resourceCulture);
            }
        }

        public static string RemoveFolders
        {
            get
            {
                return ResourceManager.GetString("RemoveFolders", resourceCulture);
            }
        }

        public static string RemoveParentFolder
        {
            get
            {
                return ResourceManager.GetString("RemoveParentFolder", resourceCulture);
            }
        }

        public static string RemoveRootFolder
        {
            get
            {
                return ResourceManager.GetString("RemoveRootFolder", resourceCulture);
            }
        }

        public static string RemoveRootFolders
        {
            get
            {
                return ResourceManager.GetString("RemoveRootFolders", resourceCulture);
            }
        }

        public static string RemoveRootParentFolder
        {
            get
            {
                return ResourceManager.GetString("RemoveRootParentFolder", resourceCulture);
            }
        }

        public static string SearchInFolder
        {
            get
            {
                return ResourceManager.GetString("SearchInFolder", resourceCulture);
            }
        }

        public static string SearchInParentFolder
        {
            get
            {
                return ResourceManager.GetString("SearchInParentFolder", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap ShellIcon
        {
            get
            {
                // Same pattern as the other bitmaps. Each read goes through
                // ResourceManager.GetObject rather than a field on this class.
                object obj = ResourceManager.GetObject("ShellIcon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }

    /// <summary>
    /// Strongly typed accessor for the product's naming settings. ResourcesHelper builds the
    /// registry key and the default install folder from these values, so changing them changes
    /// where settings are looked for.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Config
    {
        /// <summary>
        /// Lazily created cache for Config's ResourceManager, following the same unlocked pattern
        /// as UI's.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null by default, so Config lookups follow the calling thread's CurrentUICulture unless
        /// Culture is set.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Config()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // First access creates the manager; later accesses reuse it.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // Must match the manifest name of the embedded Config resources, or every
                    // Config property fails on first use.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Priritia.DesktopSearch.ShellContextMenu.Resources.Config", typeof(Config).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                // Because CompanyPathPart and EditionPathPart are read with this culture, setting
                // it changes the registry key and install folder whenever a culture-specific
                // Config resource overrides those entries.
                resourceCulture = value;
            }
        }

        public static string ApplicationName
        {
            get
            {
                // Returns the ApplicationName entry as stored; it is not used by ResourcesHelper.
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }

        public static string CompanyPathPart
        {
            get
            {
                // Used twice by ResourcesHelper, as the first segment under SOFTWARE in the
                // registry key and as the first folder under Program Files. A null here makes
                // Path.Combine throw inside CdsInstallationDirectory.
                return ResourceManager.GetString("CompanyPathPart", resourceCulture);
            }
        }

        public static string EditionPathPart
        {
            get
            {
                // Second segment of both the registry key and the default install path, placed
                // directly under CompanyPathPart.
                return ResourceManager.GetString("EditionPathPart", resourceCulture);
            }
        }
    }
}
