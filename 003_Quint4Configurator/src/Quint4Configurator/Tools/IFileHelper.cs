/*
 * File access in which Load picks the Resources or Storage location, and a Delete can be reverted
 * with UndoDelete.
 */
using Quint4Configurator.Services;
using System.Collections.Generic;

namespace Quint4Configurator.Tools
{
    public interface IFileHelper
    {
        string Load(Location location, string filename);

        bool Save(string filename, string content);

        IList<string> GetList();

        bool Delete(IList<string> fileNames);

        bool UndoDelete();

        bool Rename(string oldName, string newName);

    }
}
