using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// File > Open and File > Recent. A design file (.win) is the project data set as XML; any
    /// other file is taken for a project of the old binary format and converted to a .win
    /// beside it first. The last opened files are kept in the program's settings (app.config).
    /// </summary>
    public partial class MDIParentForm
    {
        /// <summary>The appSettings key holding the recent files, newest first, separated by '|'.</summary>
        public const string RecentFilesKey = "RecentFiles";

        /// <summary>How many files File > Recent lists.</summary>
        public const int MaxRecentFiles = 6;

        /// <summary>
        /// Opens a design file as the one flowsheet. A file that is not XML goes through the
        /// project converter, which writes a .win beside it; that file is opened instead.
        /// Returns the flowsheet, or null when nothing was opened (missing file, failed
        /// conversion, or the open flowsheet was kept).
        /// </summary>
        public FlowSheetForm OpenProject(string fileName)
        {
            if (!File.Exists(fileName))
            {
                MessageBox.Show(this, Globals.cmbLanguage == "Chinese" ? "文件不存在: " + fileName : "File not found: " + fileName,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                RemoveRecentFile(fileName);
                return null;
            }
            fileName = Path.GetFullPath(fileName);
            if (!IsDesignFile(fileName))
            {
                // The converter fills the shared data set, so the open flowsheet must close first.
                FlowSheetForm current = ActiveFlowSheet;
                if (current != null)
                {
                    current.Close();
                    if (!current.IsDisposed && current.Visible)
                        return null;
                }
                string converted;
                try
                {
                    converted = new ProjectConverter().ConvertProject(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return null;
                }
                if (converted == string.Empty)
                    return null;
                fileName = converted;
            }
            FlowSheetForm flowSheet = OpenFlowSheet(fileName, false);
            if (flowSheet != null)
                AddRecentFile(fileName);
            return flowSheet;
        }

        /// <summary>True when the file starts with XML (a .win design), false for a binary project.</summary>
        private static bool IsDesignFile(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName, true))
            {
                int c;
                while ((c = reader.Read()) != -1)
                {
                    if (!char.IsWhiteSpace((char)c) && c != '\uFEFF')
                        return c == '<';
                }
            }
            return false;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "WinFlows Files (*.win)|*.win|All files (*.*)|*.*";
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenProject(dialog.FileName);
            }
        }

        /// <summary>The recent files, newest first, from the program's settings.</summary>
        public static List<string> RecentFiles
        {
            get
            {
                List<string> files = new List<string>();
                // Read from the file each time: Mono's RefreshSection leaves AppSettings stale.
                string value = null;
                try
                {
                    KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[RecentFilesKey];
                    if (setting != null)
                        value = setting.Value;
                }
                catch (ConfigurationErrorsException)
                {
                }
                if (!string.IsNullOrEmpty(value))
                    foreach (string file in value.Split('|'))
                        if (file.Trim() != string.Empty && !files.Contains(file))
                            files.Add(file);
                return files;
            }
        }

        /// <summary>Puts the file at the top of the recent list.</summary>
        public static void AddRecentFile(string fileName)
        {
            List<string> files = RecentFiles;
            files.Remove(fileName);
            files.Insert(0, fileName);
            if (files.Count > MaxRecentFiles)
                files.RemoveRange(MaxRecentFiles, files.Count - MaxRecentFiles);
            SaveRecentFiles(files);
        }

        private static void RemoveRecentFile(string fileName)
        {
            List<string> files = RecentFiles;
            if (files.Remove(fileName))
                SaveRecentFiles(files);
        }

        /// <summary>Writes the list to the app.config; a read-only configuration keeps the old list.</summary>
        private static void SaveRecentFiles(List<string> files)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                string value = string.Join("|", files.ToArray());
                if (config.AppSettings.Settings[RecentFilesKey] == null)
                    config.AppSettings.Settings.Add(RecentFilesKey, value);
                else
                    config.AppSettings.Settings[RecentFilesKey].Value = value;
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (ConfigurationErrorsException)
            {
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>Fills File > Recent with the listed files each time it opens.</summary>
        private void recentToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            FillRecentMenu();
        }

        private void FillRecentMenu()
        {
            recentToolStripMenuItem.DropDownItems.Clear();
            List<string> files = RecentFiles;
            for (int i = 0; i < files.Count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem((i + 1) + " " + files[i]);
                item.Tag = files[i];
                item.Click += new EventHandler(recentFileItem_Click);
                recentToolStripMenuItem.DropDownItems.Add(item);
            }
            if (files.Count == 0)
                recentToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem(Globals.cmbLanguage == "Chinese" ? "(无)" : "(none)") { Enabled = false });
        }

        private void recentFileItem_Click(object sender, EventArgs e)
        {
            OpenProject((string)((ToolStripItem)sender).Tag);
        }
    }
}
