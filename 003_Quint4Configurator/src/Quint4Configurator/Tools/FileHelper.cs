/*
 * Routes file reads either to embedded assembly resources or to an injected file storage, and
 * passes saves, listings, deletes and renames through to that storage. Before a delete it reads
 * each file's content into an in-memory cache, so that UndoDelete can save the files back. Only
 * the most recent delete batch is kept, and the cache exists only once a delete has run.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Quint4Configurator.Services;

namespace Quint4Configurator.Tools
{
    public class FileHelper : IFileHelper
    {
        #region Members
        IFileStorage fileStorage;
        /// <summary>
        /// Null until the first Delete, and each Delete replaces it with that batch's names and
        /// contents.
        /// </summary>
        IDictionary<string, string> cacheDeletedFiles;
        #endregion

        #region Constructor
        public FileHelper(IFileStorage fileStorage)
        {
            this.fileStorage = fileStorage;
        }
        #endregion

        #region IFileHelper Members
        /// <summary>
        /// Any location other than Resources reads from storage.
        /// </summary>
        public string Load(Location location, string filename)
        {
            string result = "";
            if (location == Location.Resources)
            {
                result = LoadFromResources(filename);
            }
            else
            {
                result = LoadFromStorage(filename);
            }
            return result;
        }

        private string LoadFromStorage(string filename)
        {
            return fileStorage.Load(filename);
        }

        private static string LoadFromResources(string filename)
        {
            var result = "";
            var assembly = typeof (FileHelper).GetTypeInfo().Assembly;
            var applicationFileNames = assembly.GetManifestResourceNames();
            var validFileName = "";
            foreach (var applicationFileName in applicationFileNames)
            {
                // Matches a dot plus the name as a suffix, so "Device_index.xml" finds
                // "Some.Namespace.Device_index.xml". The first match in manifest order wins.
                if (applicationFileName.EndsWith("." + filename))
                {
                    validFileName = applicationFileName;
                    break;
                }
            }
            // No match returns an empty string, not null.
            if (validFileName.Length != 0)
            {
                using (Stream s = assembly.GetManifestResourceStream(validFileName))
                using (StreamReader sr = new StreamReader(s))
                {
                    result = sr.ReadToEnd();
                }
            }
            return result;
        }

        public bool Save(string filename, string content)
        {
            return fileStorage.Save(filename, content);
        }

        public IList<string> GetList()
        {
            return fileStorage.GetList();
        }

        public bool Delete(IList<string> filenames)
        {
            // The backup is taken before storage deletes, even if the delete then fails.
            BackupTemporaryContent(filenames);
            return fileStorage.Delete(filenames);
        }

        public bool UndoDelete()
        {
            var result = true;
            // Requires a prior Delete, otherwise the cache is null. Every cached file is saved
            // even after one save fails, and the result is false if any save failed.
            foreach (var file in cacheDeletedFiles)
            {
                var currentResult = Save(file.Key, file.Value);
                if (!currentResult && result)
                    result = currentResult;
            }

            return result;
        }

        public bool Rename(string oldName, string newName)
        {
            return fileStorage.Rename(oldName, newName);
        }

        #endregion

        #region Helpers

        private void BackupTemporaryContent(IList<string> filenames)
        {
            // Duplicate names in one batch make Add throw ArgumentException.
            this.cacheDeletedFiles = new Dictionary<string, string>(filenames.Count);
            foreach (var filename in filenames)
            {
                var fileContent = LoadFromStorage(filename);
                cacheDeletedFiles.Add(new KeyValuePair<string, string>(filename, fileContent));
            }
        }
        #endregion
    }
}
