/*
 * Reads, writes, lists, renames and deletes text files by bare name in the app's private internal
 * storage through the Android application context, serving as the IFileStorage implementation.
 * Failures come back as false or null rather than exceptions, but only Java FileNotFoundException
 * is caught, so any other I/O exception reaches the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Java.IO;
using Quint4Configurator.Services;

namespace Quint4ConfiguratorAppNative.Droid
{
    public class FileAccessServiceAndroid : IFileStorage
    {
        private const string FileSubFolder = "configuration";

        public FileAccessServiceAndroid()
        {
        }

        /// <summary>
        /// Keeps going after a failure, so every name is tried; for ["a","b"] with only "a"
        /// present, "a" is deleted and false is returned, while an empty list returns true.
        /// </summary>
        public bool Delete(IList<string> fileNames)
        {
            var result = true;

            foreach (var fileName in fileNames)
            {
                bool success = false;
                try
                {
                    // DeleteFile returns false when no such file exists, which the check below
                    // also turns into an overall false.
                    success = Application.Context.DeleteFile(fileName);
                }
                catch (Java.IO.FileNotFoundException e)
                {
                    result = false;
                }

                if (!success)
                {
                    result = false;
                }
            }
            return result;
        }

        public IList<string> GetList()
        {
            // The suffix match is case-sensitive, so a file named "x.PSQ4" is not listed.
            return new List<string>(Application.Context.FileList().Where(s => s.EndsWith(".psq4")));
        }

        public string Load(string fileName)
        {
            string xml;

            try
            {
                // The using declarations dispose the reader and the stream when the try block
                // ends.
                using var inputStream = Application.Context.OpenFileInput(fileName);
                using var streamReader = new StreamReader(inputStream);
                xml = streamReader.ReadToEnd();
            }
            catch (Java.IO.FileNotFoundException e)
            {
                // A missing file yields null, so callers must check for null before parsing.
                xml = null;
            }
            return xml;
        }

        public bool Save(string fileName, string content)
        {
            bool success;
            try
            {
                // Private mode replaces any existing file of that name instead of appending to it.
                using var outputStream = Application.Context.OpenFileOutput(fileName, Android.Content.FileCreationMode.Private);
                using var streamWriter = new StreamWriter(outputStream);
                streamWriter.Write(content);

                success = true;
            }
            catch (Java.IO.FileNotFoundException e)
            {
                success = false;
            }

            return success;
        }

        public bool Rename(string oldName, string newName)
        {
            bool success;

            try
            {
                // Both names resolve inside the app's private files directory, so a rename cannot
                // move a file out of it.
                Java.IO.File oldFile = Application.Context.GetFileStreamPath(oldName);
                Java.IO.File newFile = Application.Context.GetFileStreamPath(newName);

                success = oldFile.RenameTo(newFile);
            }
            catch (Java.IO.FileNotFoundException e)
            {
                success = false;
            }

            return success;
        }
    }
}
