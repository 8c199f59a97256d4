// Test stand-in of the phone's file storage: files kept in a dictionary.
using System.Collections.Generic;
using System.Linq;
using Quint4Configurator.Services;

namespace Quint4Configurator.Tests.Fakes
{
    /// <summary>
    /// Keeps files as a name-to-content dictionary, so configuration tests can check what the
    /// manager saved, renamed or deleted.
    /// </summary>
    public class MemoryStorage : IFileStorage
    {
        public Dictionary<string, string> Files = new Dictionary<string, string>();

        public string Load(string filename)
        {
            // A missing name yields null rather than throwing.
            return Files.TryGetValue(filename, out var content) ? content : null;
        }

        public bool Save(string filename, string content)
        {
            Files[filename] = content;
            return true;
        }

        public bool Delete(IList<string> fileNames)
        {
            // Removes each name in turn and returns true only when every name was present; the
            // names that were present are removed either way.
            return fileNames.Count(Files.Remove) == fileNames.Count;
        }

        public bool Rename(string oldName, string newName)
        {
            // Renaming a missing file changes nothing and returns false; an existing file under
            // newName is overwritten.
            if (!Files.Remove(oldName, out var content))
            {
                return false;
            }
            Files[newName] = content;
            return true;
        }

        public IList<string> GetList()
        {
            return Files.Keys.ToList();
        }
    }
}
