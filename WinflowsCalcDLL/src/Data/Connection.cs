using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// Locates the master-data file and reads it. The file is a plain BinaryFormatter-serialized
    /// DataSet: DAL reads and writes it directly (the water profiles are saved into it), so
    /// nothing here is encrypted or decrypted.
    /// </summary>
    public static class Connection
    {
        /// <summary>Environment variable or appSettings key naming the master-data file to use.</summary>
        public const string PathSetting = "MasterDataPath";

        /// <summary>File name of the working copy under the user's application-data folder.</summary>
        public const string FileName = "MasterData.prd";

        /// <summary>The readable source shipped beside the library (DataSet XML with its schema).</summary>
        public const string SourceFile = "MasterData.xml";

        private static readonly object fileLock = new object();

        /// <summary>
        /// Returns the path of the writable master-data file. The MasterDataPath environment
        /// variable, then the MasterDataPath app setting, can name it; otherwise it is
        /// %APPDATA%\Winflows\MasterData.prd. A missing file is created from the shipped XML.
        /// </summary>
        public static string GetPRDPath()
        {
            string path = Environment.GetEnvironmentVariable(PathSetting);
            if (string.IsNullOrEmpty(path))
            {
                try
                {
                    path = ConfigurationManager.AppSettings[PathSetting];
                }
                catch (ConfigurationErrorsException)
                {
                    path = null;
                }
            }
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Winflows", FileName);

            lock (fileLock)
            {
                if (!File.Exists(path))
                    CreateFromSource(path);
            }
            return path;
        }

        /// <summary>
        /// Reads the DataSet stored at path. The name is kept from the callers; the file is read
        /// as it is, with no decryption.
        /// </summary>
        public static DataSet DecryptAndDeserialize(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (DataSet)new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>
        /// Builds the binary master-data file at path from the shipped XML source.
        /// </summary>
        public static void CreateFromSource(string path)
        {
            string source = FindSource();
            DataSet data = new DataSet();
            data.ReadXml(source, XmlReadMode.ReadSchema);
            data.AcceptChanges();
            data.RemotingFormat = SerializationFormat.Binary;

            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            string temp = path + ".tmp";
            using (FileStream stream = new FileStream(temp, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(stream, data);
            }
            if (File.Exists(path))
                File.Delete(path);
            File.Move(temp, path);
        }

        /// <summary>
        /// Finds MasterData\MasterData.xml beside the library or the running program.
        /// </summary>
        private static string FindSource()
        {
            string[] folders =
            {
                Path.GetDirectoryName(new Uri(typeof(Connection).Assembly.CodeBase).LocalPath),
                Path.GetDirectoryName(typeof(Connection).Assembly.Location),
                AppDomain.CurrentDomain.BaseDirectory,
            };
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder))
                    continue;
                string candidate = Path.Combine(folder, "MasterData", SourceFile);
                if (File.Exists(candidate))
                    return candidate;
                candidate = Path.Combine(folder, SourceFile);
                if (File.Exists(candidate))
                    return candidate;
            }
            throw new FileNotFoundException("The master data source " + SourceFile + " was not found beside the program.");
        }
    }
}
