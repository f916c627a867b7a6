using System.IO;
using System.Linq;
using System.Windows.Forms;
using Priritia.DesktopSearch.ShellContextMenu.Folders;
using Xunit;

// The extension's menu strip is static and the registry is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriritiaDSShellContextMenu.Tests
{
    public class ShellContextMenuTests
    {
        [Fact]
        public void AFolderGetsThePriritiaSubmenuWithItsFolderItems()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var extension = new PriritiaFolderShellContextMenuExtension();
            extension.Initialize(Path.GetDirectoryName(folder), new[] { folder });

            var menu = extension.QueryContextMenu();

            var main = (ToolStripMenuItem)Assert.Single(menu.Items.Cast<ToolStripItem>());
            Assert.Equal("Priritia Desktop Search", main.Text);
            Assert.Equal(
                new[] { "Search in folder", "Add folder", "Add root folder", "Prioritize folder indexing", "Remove folder", "Remove root folder" },
                main.DropDownItems.OfType<ToolStripMenuItem>().Select(item => item.Text));
        }
    }
}
