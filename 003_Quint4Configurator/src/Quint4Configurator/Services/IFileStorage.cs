/*
 * Storage for file contents as strings keyed by file name, with load, save, batch delete, rename
 * and listing.
 */
using System.Collections.Generic;

namespace Quint4Configurator.Services
{
    /// <summary>
    /// Interface to isolate the access to the file system
    /// </summary>
    public interface IFileStorage
    {
        /// <summary>
        /// Load a file from the storage into memory
        /// </summary>
        /// <param name="filename">the name and extension of a file e.g filename.txt</param>
        /// <returns>a string representation of the file, null if the file does not exist</returns>
        string Load(string filename);

        /// <summary>
        /// Saves a file to the current storage.
        /// </summary>
        /// <param name="filename">the name and extension of the file e.g filename.txt</param>
        /// <param name="content">the string content to be save as a file</param>
        /// <returns>true if the file doesn't exist and it has been saved, false if the file exists</returns>
        bool Save(string filename, string content);

        /// <summary>
        /// Deletes a whole batch of names in one call and reports a single bool for all of them.
        /// </summary>
        bool Delete(IList<string> fileNames);

        /// <summary>
        /// Takes the current and new file names and reports the outcome as a bool.
        /// </summary>
        bool Rename(string oldName, string newName);

        /// <summary>
        /// get a list of the files stored in the current storage
        /// </summary>
        /// <returns>a IList of all the files present in the storage, current directory included</returns>
        IList<string> GetList();


    }
}
