/*
 * Recognises view intents that point at a configuration file with the .psq4 extension, and copies
 * such a file into the app's private files directory. For a content URI the name comes from the
 * provider's display-name column; for a file URI it comes from the last path segment. The copy
 * keeps only the bare file name and gets a timestamp suffix when that name is already taken.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Java.IO;
using File = Java.IO.File;
using DateTime = System.DateTime;

namespace Quint4ConfiguratorAppNative.Droid.Utils
{
    #region Class

    public class ImportHelper
    {
        #region Constants

        private const string ImportsFolderName = "imports";
        private const string AcceptedExtension = ".psq4";

        #endregion

        #region Public Methods

        /// <summary>
        /// True only for ActionView with a file or content scheme and a name whose extension is
        /// exactly .psq4. The comparison is case-sensitive, so config.PSQ4 is rejected, and a name
        /// that cannot be read gives false.
        /// </summary>
        public static bool IsConfigurationFileIntent(Intent intent)
        {
            bool accepted = false;
            if (intent == null)
            {
                accepted = false;
            }
            else if (intent.Action == null || intent.Scheme == null)
            {
                accepted = false;
            }
            else {
                bool isViewFile = intent.Action.CompareTo(Intent.ActionView) == 0;
                bool isAnyScheme = intent.Scheme.CompareTo(ContentResolver.SchemeFile) == 0
                        || intent.Scheme.CompareTo(ContentResolver.SchemeContent) == 0;
                bool isAcceptedExtension = false;
                if (isAnyScheme)
                {
                    if (intent.Scheme.CompareTo(ContentResolver.SchemeFile) == 0)
                    {
                        isAcceptedExtension = IsAcceptedExtension(intent.Data.LastPathSegment);
                    }
                    else
                    {
                        isAcceptedExtension = IsAcceptedExtension(GetContentName(Application.Context.ContentResolver, intent.Data));
                    }
                }
                accepted = (isViewFile && isAnyScheme && isAcceptedExtension);
            }
            return accepted;
        }

        /// <summary>
        /// Returns the path of the copy, or null for a missing intent or action, a non-view action,
        /// an unhandled scheme or a failed copy. It does not check the extension itself.
        /// </summary>
        public static String ImportFile(Intent intent)
        {
            String filePath = null;
            if (intent == null)
            {
                return null;
            }
            if (intent.Action == null)
            {
                return null;
            }
            if (intent.Action.CompareTo(Intent.ActionView) == 0)
            {
                String scheme = intent.Scheme;
                ContentResolver resolver = Application.Context.ContentResolver;
                if (scheme.CompareTo(ContentResolver.SchemeContent) == 0)
                {
                    Android.Net.Uri uri = intent.Data;
                    String name = GetContentName(resolver, uri);
                    filePath = ImportToFile(resolver, uri, name);
                }
                else if (scheme.CompareTo(ContentResolver.SchemeFile) == 0)
                {
                    Android.Net.Uri uri = intent.Data;
                    String name = uri.LastPathSegment;
                    filePath = ImportToFile(resolver, uri, name);
                }

            }
            return filePath;
        }

        #endregion

        #region Helping Methods

        private static String ImportToFile(ContentResolver resolver, Android.Net.Uri uri, String name)
        {
            // GetFileName strips any directory part, so a/b/setup.psq4 becomes setup.psq4; the
            // names . and .. are refused.
            String fileName = Path.GetFileName(name);
            if (fileName == "." || fileName == "..")
            {
                return null;
            }
            // CreateFileFromStream closes this stream later, because closing its BinaryReader also
            // closes the wrapped stream.
            System.IO.Stream input = resolver.OpenInputStream(uri);
            String filePath = Application.Context.FilesDir.ToString() + File.Separator + fileName;
            if (FileExists(filePath))
            {
                // An existing file is kept, and the new copy gets a different name.
                filePath = AppendTimeStampToFileName(filePath);
            }
            if (!StreamUtils.CreateFileFromStream(input, filePath))
            {
                filePath = null;
            }
            return filePath;
        }

        private static String GetContentName(ContentResolver resolver, Android.Net.Uri uri)
        {
            ICursor cursor = resolver.Query(uri, null, null, null, null);
            if (cursor == null)
            {
                return null;
            }
            try
            {
                // The finally block closes the cursor on every path, including both returns.
                cursor.MoveToFirst();
                int nameIndex = cursor.GetColumnIndex(IOpenableColumns.DisplayName); // NOTE: Not OpenableColumns because it belongs to ContentProvider and not Documents
                if (nameIndex >= 0)
                {
                    return cursor.GetString(nameIndex);
                }
                return null;
            }
            finally
            {
                cursor.Close();
            }
        }

        private static bool FileExists(String filePath)
        {
            return System.IO.File.Exists(filePath);
        }

        private static String AppendTimeStampToFileName(string fullPath)
        {
            // Example: files/setup.psq4 becomes files/setup-yyyyMMdd-hhmmssfff.psq4, filled in
            // with the current local time; hh is the 12-hour clock and has no AM/PM marker.
            string dateStamp = DateTime.Now.ToString("yyyyMMdd-hhmmssfff");
            return Path.GetDirectoryName(fullPath) + File.Separator + Path.GetFileNameWithoutExtension(fullPath) + "-" + dateStamp + Path.GetExtension(fullPath);
        }

        private static bool IsAcceptedExtension(string fileName)
        {
            var extension = Path.GetExtension(fileName);
            // string.Equals compares ordinally, so the match is case-sensitive, and a missing
            // extension (empty or null) never matches.
            return string.Equals(AcceptedExtension, extension);
        }
        #endregion
    }
    #endregion
}
