/*
 * Offers an OCR export entry in the shell context menu for a single selected PDF or picture file.
 * On click, it posts a PDF or image export command with the selected path to the desktop search
 * process. The visibility test, the label and the command all come from the extension of the first
 * selected item, as checked by IsPdfFile and IsImageFile.
 */
using Priritia.DesktopSearch.Common.Configuration;
using Priritia.DesktopSearch.ShellContextMenu.Base;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions;
using Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Files;
using Priritia.DesktopSearch.ShellContextMenu.Resources;
using Priritia.DesktopSearch.ShellContextMenu.System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Priritia.DesktopSearch.ShellContextMenu.Files.MenuExtensions
{
    /// <summary>
    /// Menu extension to export OCR file
    /// </summary>
    [ComVisible(false)]
    public class ExportOcrFileExtensionMenuExtension :
        BaseFileMenuExtension
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectedItemPaths">List of selected items</param>
        public ExportOcrFileExtensionMenuExtension(IList<IBaseSelectedItem> selectedItemPaths)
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
            // Shown only for exactly one selected item whose extension is PDF or one of the
            // configured picture formats. Zero items or two items give false before any extension
            // is read.
            return !(SelectedItemPaths.Count <= 0 || IsMultiSelection) && (IsPdfFile || IsImageFile);
        }

        private bool IsPdfFile
        {
            get
            {
                // Repeats the single-item guard so the property can be read on its own, as
                // CreateMenu does, without indexing an empty list.
                if (!SelectedItemPaths.Any() || IsMultiSelection)
                {
                    return false;
                }

                var extension = SelectedItemPaths[0].Path.SafeGetExtension();
                // The comparison ignores case, so both report.pdf and REPORT.PDF match.
                return string.Equals(extension, ".pdf", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private bool IsImageFile
        {
            get
            {
                if (!SelectedItemPaths.Any() || IsMultiSelection)
                {
                    return false;
                }

                var extension = SelectedItemPaths[0].Path.SafeGetExtension();
                // True when the extension equals any entry of the configured picture format list,
                // ignoring case.
                return SourceDefinitions.PicturesFormatExtensions.Value.Any(ext => string.Equals(extension, ext, StringComparison.InvariantCultureIgnoreCase));
            }
        }
        
        /// <summary>
        /// Create the menu
        /// </summary>
        /// <returns>The menu which has been created</returns>
        public override ToolStripItem[] CreateMenu()
        {
            ToolStripMenuItem result;

            // Any selection that is not a single PDF takes the image branch; only CanShowMenu
            // limits that branch to picture files.
            if (IsPdfFile)
            {
                result = new ToolStripMenuItem
                         {
                             Text = UI.ExportPdfOcrFile,
                             Image = UI.icon_extension_exportocr
                         };
                // Each branch binds its own command, so a click posts /exportpdfocrfile for PDFs
                // and /exportimageocrfile otherwise.
                result.Click += (sender, args) => ExportOcrFile("/exportpdfocrfile");
            }
            else
            {
                result = new ToolStripMenuItem
                         {
                             Text = UI.ExportImageOcrFile,
                             Image = UI.icon_extension_exportocr
                         };
                result.Click += (sender, args) => ExportOcrFile("/exportimageocrfile");
            }

            return new List<ToolStripItem> { result }.ToArray();
        }

        /// <summary>
        /// Maps each selected item to its path. Under the single-item rule in CanShowMenu, this is
        /// one path.
        /// </summary>
        internal override IEnumerable<string> TransformSelectedItemPaths => 
            SelectedItemPaths.Select(selectedItemPath => selectedItemPath.Path);
        
        private void ExportOcrFile(string command)
        {
            PostCommandToCdsProcess(command, AggregatedSelectedItemPaths);
        }

        private void OnExportPdfOcrFile(object sender, EventArgs args)
        {
            ExportOcrFile("/exportpdfocrfile");
        }

        private void OnExportImageOcrFile(object sender, EventArgs args)
        {
            ExportOcrFile("/exportimageocrfile");
        }
    }
}
