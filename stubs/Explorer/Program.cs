// Stand-in for Windows Explorer, its context menu part and no more:
//   Explorer.exe [--background FOLDER] [--click TEXT] [PATH...]
// The right-click is on the PATHs, or on the background of FOLDER. As Explorer does from their registration,
// it picks the shell extension's context menu handlers associated with every right-clicked item, initializes
// each, asks it for its menu and copies its items into one menu of its own. It prints that menu, then clicks
// the first item with the text TEXT (as Explorer's InvokeCommand does), or shows it on screen until it closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SharpShell.Attributes;
using SharpShell.SharpContextMenu;

namespace Explorer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string background = null, click = null;
            var paths = new List<string>();

            for (var index = 0; index < args.Length; index++)
            {
                if (args[index] == "--background") background = FullPath(args[++index]);
                else if (args[index] == "--click") click = args[++index];
                else paths.Add(FullPath(args[index]));
            }

            var kinds = background != null
                ? new[] { new[] { AssociationType.DirectoryBackground } }
                : paths.Select(path => Path.GetPathRoot(path) == path ? new[] { AssociationType.Drive }
                    : Directory.Exists(path) ? new[] { AssociationType.Directory, AssociationType.AllFilesAndFolders }
                    : new[] { AssociationType.AllFiles, AssociationType.AllFilesAndFolders }).ToArray();

            var menu = new ContextMenuStrip();

            foreach (var handlerType in Assembly.Load("PriritiaDSShellContextMenu").GetExportedTypes().Where(type =>
                !type.IsAbstract && typeof(SharpContextMenu).IsAssignableFrom(type) && kinds.Any() && kinds.All(kind =>
                    type.GetCustomAttributes<COMServerAssociationAttribute>().Any(association => kind.Contains(association.AssociationType)))))
            {
                var handler = (SharpContextMenu)Activator.CreateInstance(handlerType);
                handler.Initialize(background ?? Path.GetDirectoryName(paths[0]), paths);
                var handlerMenu = handler.QueryContextMenu();

                foreach (var item in handlerMenu?.Items.Cast<ToolStripItem>().ToArray() ?? new ToolStripItem[0])
                {
                    handlerMenu.Items.Remove(item);
                    menu.Items.Add(item);
                }
            }

            if (menu.Items.Count == 0)
            {
                Console.WriteLine("no menu");
                return;
            }

            Print(menu.Items, string.Empty);

            if (click != null)
            {
                var clicked = Items(menu.Items).FirstOrDefault(item => item.Text == click);
                Console.WriteLine(clicked == null ? "no item " + click : "click " + click);
                clicked?.PerformClick();
                return;
            }

            menu.Closed += (sender, eventArgs) => Application.ExitThread();
            menu.Show(Cursor.Position);
            Application.Run();
        }

        private static string FullPath(string path)
        {
            var fullPath = Path.GetFullPath(path);
            return fullPath == Path.GetPathRoot(fullPath) ? fullPath : fullPath.TrimEnd(Path.DirectorySeparatorChar);
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(item =>
                new[] { item }.Concat(item is ToolStripMenuItem menuItem ? Items(menuItem.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        }

        private static void Print(ToolStripItemCollection items, string indent)
        {
            foreach (ToolStripItem item in items)
            {
                Console.WriteLine(indent + (item is ToolStripSeparator ? "-" : item.Text));

                if (item is ToolStripMenuItem menuItem)
                {
                    Print(menuItem.DropDownItems, indent + "  ");
                }
            }
        }
    }
}
