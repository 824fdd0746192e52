namespace AppUI
{
    partial class ROElementData
    {
        private void OpenROFactSheet(string filename)
        {
            string filePath = string.Empty;
            try
            {
                filePath = @"#specfiles\" + filename + ".pdf#";
                if (0 == filePath.Length)
                {
                    throw (new System.ApplicationException());
                }
                filePath = System.IO.Path.GetFileName(filePath);
                filePath = filePath.Substring(0, filePath.Length - 1).Trim();
                if (0 == filePath.Length)
                {
                    throw (new System.ApplicationException());
                }
                // Get the parent folder of the startup path
                string exeFilePath = System.IO.Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName;

                // Combine the strings to a single path that goes to the document
                exeFilePath = System.IO.Path.Combine(exeFilePath, "SpecFiles");
                exeFilePath = System.IO.Path.Combine(exeFilePath, filePath);
                // Create a new process object
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                // Set the filename
                proc.StartInfo.FileName = exeFilePath;
                // Start the document
                proc.Start();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
