/*
 * Tests the shell extension's folder and file context menus end to end. Each test makes files and
 * folders in its own temporary folder, builds the handler that Explorer would pick for them, and
 * opens its single top-level menu. Some tests also click an item. The tests expect the click to
 * start the application named by the InstallDir registry value, which writes its argument to
 * commands.log beside the tests. Click polls that log and returns its text. The constructor resets
 * both registry values and the log before every test, so the tests need write access to that HKLM
 * key.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Priritia.DesktopSearch.ShellContextMenu.Files;
using Priritia.DesktopSearch.ShellContextMenu.Folders;
using Priritia.DesktopSearch.ShellContextMenu.Resources;
using SharpShell.SharpContextMenu;
using Xunit;

// The extension's menu strip is static and the registry is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriritiaDSShellContextMenu.Tests
{
    /// <summary>
    /// Right-clicks, as Explorer does, on folders and files that each test makes, with the application
    /// stand-in installed beside the tests, and reads the command that reaches its commands.log.
    /// </summary>
    public class ShellContextMenuTests : IDisposable
    {
        private const string InstallKey = @"SOFTWARE\Priritia\Desktop Search";

        /// <summary>
        /// The menu expected for a folder mixed with a file, and for sixteen files: only the
        /// parent-folder commands, without the extension commands that smaller file selections get.
        /// </summary>
        private const string ParentFolderItems = "Search in parent folder, Add parent folder, Add parent root folder, "
            + "Prioritize parent folder indexing, Remove parent folder, Remove root parent folder";

        /// <summary>
        /// Trimmed of its trailing separator in the same way the application trims the folder it
        /// records as InstallDir, so the comparison with the registry value can match.
        /// </summary>
        private static readonly string s_applicationFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        private static readonly string s_commandsLog = Path.Combine(s_applicationFolder, "commands.log");

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh random folder,
        /// which Dispose deletes with all its contents.
        /// </summary>
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public ShellContextMenuTests()
        {
            SetInstallValue("InstallDir", s_applicationFolder);
            SetInstallValue("UILanguage", "en");
            // A log left by an earlier test would otherwise be read as this test's command.
            File.Delete(s_commandsLog);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void SearchInFolderSearchesTheFolderOrTheParentOfSeveralFoldersOrOfFiles()
        {
            // A single folder is searched itself, while two folders or a file search their common
            // parent, the test's folder P.
            Assert.Equal("/searchfolder=P/D", Click("D", "Search in folder"));
            Assert.Equal("/searchfolder=P", Click("D E", "Search in parent folder"));
            Assert.Equal("/searchfolder=P", Click("a.pdf", "Search in parent folder"));
        }

        [Fact]
        public void AddFolderAddsTheSelectedFoldersOrTheParentOfFiles()
        {
            Assert.Equal("/addfolder=P/D", Click("D", "Add folder"));
            // Several selected folders reach the application as one argument, their paths joined
            // with '|'.
            Assert.Equal("/addrootfolder=P/D|P/E", Click("D E", "Add root folders"));
            Assert.Equal("/addfolder=P", Click("a.pdf", "Add parent folder"));
        }

        [Fact]
        public void RemoveFolderRemovesTheSelectedFoldersOrTheParentOfFiles()
        {
            Assert.Equal("/removefolder=P/D|P/E", Click("D E", "Remove folders"));
            Assert.Equal("/removerootfolder=P/D", Click("D", "Remove root folder"));
            Assert.Equal("/removerootfolder=P", Click("a.pdf", "Remove root parent folder"));
        }

        [Fact]
        public void PrioritizeFolderIndexingPrioritizesTheFolderOrTheParentOfSeveralFolders()
        {
            Assert.Equal("/prioritizefolderindexing=P/D", Click("D", "Prioritize folder indexing"));
            Assert.Equal("/prioritizefolderindexing=P", Click("D E", "Prioritize parent folder indexing"));
        }

        [Theory]
        [InlineData("Add extensions", "/addextension")]
        [InlineData("Add property extensions", "/addpropertyextension")]
        [InlineData("Add image extensions", "/addimageextension")]
        [InlineData("Add music extensions", "/addmusicextension")]
        [InlineData("Add video extensions", "/addvideoextension")]
        public void AddExtensionsAddsEachExtensionOfTheFilesOnce(string item, string command)
        {
            // Three files with two distinct extensions: the repeated .pdf appears once, in order
            // of first appearance, giving .pdf|.png.
            Assert.Equal(command + "=.pdf|.png", Click("a.pdf b.png c.pdf", item));
        }

        [Fact]
        public void RemoveExtensionsRemovesTheExtensionsOfTheFiles()
        {
            Assert.Equal("/removeextension=.pdf|.png", Click("a.pdf b.png", "Remove extensions"));
        }

        [Fact]
        public void ExportOcrExportsAPdfOrAPicture()
        {
            Assert.Equal("/exportpdfocrfile=P/a.pdf", Click("a.pdf", "Export PDF OCR file"));
            Assert.Equal("/exportimageocrfile=P/b.png", Click("b.png", "Export image OCR file"));
        }

        [Fact]
        public void TheBackgroundOfAFolderActsOnThatFolder()
        {
            // RightClick creates nothing when names is empty, so the background folder must exist
            // beforehand.
            Directory.CreateDirectory(Path.Combine(m_folder, "D"));
            Assert.Equal("/searchfolder=P/D", Click(string.Empty, "Search in folder", "D"));
        }

        [Theory]
        [InlineData("D", "Search in folder, Add folder, Add root folder, Prioritize folder indexing, Remove folder, Remove root folder")]
        [InlineData("D E", "Search in parent folder, Add folders, Add root folders, Prioritize parent folder indexing, Remove folders, Remove root folders")]
        [InlineData("c.txt", "Search in parent folder, Add extension, Add property extension, Add image extension, Add music extension, "
            + "Add video extension, Remove extension, Add parent folder, Add parent root folder, Prioritize parent folder indexing, "
            + "Remove parent folder, Remove root parent folder")]
        [InlineData("a.pdf b.png", "Search in parent folder, Add extensions, Add property extensions, Add image extensions, "
            + "Add music extensions, Add video extensions, Remove extensions, Add parent folder, Add parent root folder, "
            + "Prioritize parent folder indexing, Remove parent folder, Remove root parent folder")]
        [InlineData("D a.pdf", ParentFolderItems)]
        [InlineData("1.txt 2.txt 3.txt 4.txt 5.txt 6.txt 7.txt 8.txt 9.txt 10.txt 11.txt 12.txt 13.txt 14.txt 15.txt 16.txt", ParentFolderItems)]
        public void TheSelectionDecidesTheItemsOfTheMenu(string names, string items)
        {
            // OfType drops separators, so only the texts of the command items are compared.
            Assert.Equal(items, string.Join(", ", RightClick(names).OfType<ToolStripMenuItem>().Select(item => item.Text)));
        }

        [Fact]
        public void InstallDirAndUiLanguageAreReadFromTheRegistryWithTheirDefaults()
        {
            Assert.Equal(s_applicationFolder, ResourcesHelper.CdsInstallationDirectory());
            SetInstallValue("UILanguage", "fr");
            Assert.Equal("fr", ResourcesHelper.CdsUiLanguage());

            // Deleting both values makes the next reads fall back to their defaults: Program
            // Files\Priritia\Desktop Search and "en".
            using (var key = Registry.LocalMachine.OpenSubKey(InstallKey, true))
            {
                key.DeleteValue("InstallDir");
                key.DeleteValue("UILanguage");
            }

            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Priritia", "Desktop Search"),
                ResourcesHelper.CdsInstallationDirectory());
            Assert.Equal("en", ResourcesHelper.CdsUiLanguage());
        }

        [Fact]
        public void AnUnsupportedUiLanguageGivesTheEnglishCulture()
        {
            // Starting from French shows that the right-click itself set the culture, since "de"
            // is not among the supported GUI languages.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr");
            SetInstallValue("UILanguage", "de");
            RightClick("D");
            Assert.Equal("en", Thread.CurrentThread.CurrentCulture.Name);
        }

        [Fact]
        public void WithoutTheApplicationInInstallDirTheClickStartsNothing()
        {
            // The temporary folder holds no application, so the click should start nothing; the
            // one-second sleep gives any started process time to write the log before its absence
            // is checked.
            SetInstallValue("InstallDir", m_folder);
            RightClick("D").OfType<ToolStripMenuItem>().First(item => item.Text == "Add folder").PerformClick();
            Thread.Sleep(1000);
            Assert.False(File.Exists(s_commandsLog));
        }

        private static void SetInstallValue(string name, string value)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(InstallKey))
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Makes the named items in the test's folder (a name with a dot is a file, else a folder) and opens the menu
        /// of the handler that Explorer gives them: the folders' one for folders, else the files' one.
        /// </summary>
        private ToolStripItemCollection RightClick(string names, string background = null)
        {
            // RemoveEmptyEntries turns an empty names string into no paths at all.
            var paths = names.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(name => Path.Combine(m_folder, name)).ToArray();

            foreach (var path in paths)
            {
                // Path.HasExtension decides the kind: "a.pdf" becomes an empty file, "D" a folder.
                if (Path.HasExtension(path)) File.WriteAllText(path, string.Empty);
                else Directory.CreateDirectory(path);
            }

            // All is true for an empty array, so a background click with no names gets the folder
            // handler; a folder mixed with a file gets the file handler.
            var extension = paths.All(Directory.Exists)
                ? (SharpContextMenu)new PriritiaFolderShellContextMenuExtension()
                : new PriritiaFileShellContextMenuExtension();
            // The folder path is the test's folder, or its named subfolder when the background of
            // that subfolder is right-clicked.
            extension.Initialize(background == null ? m_folder : Path.Combine(m_folder, background), paths);

            // Fails unless the handler returns exactly one top-level item.
            var main = (ToolStripMenuItem)Assert.Single(extension.QueryContextMenu().Items.Cast<ToolStripItem>());
            Assert.Equal("Priritia Desktop Search", main.Text);
            return main.DropDownItems;
        }

        /// <summary>
        /// Clicks the item of the menu and returns the command line that reaches the application, the test's folder as P.
        /// </summary>
        private string Click(string names, string item, string background = null)
        {
            File.Delete(s_commandsLog);
            RightClick(names, background).OfType<ToolStripMenuItem>().First(menuItem => menuItem.Text == item).PerformClick();

            // Waits up to 100 × 100 ms, ten seconds, until the log exists and ends with a newline,
            // which the application writes after each argument, so a half-written line is not
            // read. If the log never appears, the read below throws and the test fails.
            for (var wait = 0; wait < 100 && !(File.Exists(s_commandsLog) && File.ReadAllText(s_commandsLog).EndsWith(Environment.NewLine)); wait++)
            {
                Thread.Sleep(100);
            }

            // Trim removes the trailing newline, and the test's folder is written as P so the
            // expected strings do not depend on the random folder name.
            return File.ReadAllText(s_commandsLog).Trim().Replace(m_folder, "P");
        }
    }
}
