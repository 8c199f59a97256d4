/*
 * Copies a string or a raw resource into an exports folder under the app's private files directory
 * and turns the file into a content URI through FileProvider. The URI is then handed to another
 * app, either through a share chooser or through the default viewer. Each path first ensures the
 * folder exists, deletes any older file of the same name and writes the new one. It returns false
 * if a step fails or if only this app would handle the intent.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Java.IO;
using File = Java.IO.File;

namespace Quint4ConfiguratorAppNative.Droid.Utils
{
    #region Class

    internal class ExportHelper
    {
        #region Constants

        private const string ExportsFolderName = "exports";
        private const string SendMimeType = "message/rfc822";

        #endregion

        #region Properties / Fields

        /// <summary>
        /// FileProvider.GetUriForFile needs a provider registered under this authority whose paths
        /// cover the exports folder.
        /// </summary>
        private static string ExportAuthority = Application.Context.PackageName + ".fileprovider";

        #endregion

        #region Public Methods

        public static bool ShareFileWithExternalApp(string fileName, string fileContent, Activity activity)
        {
            File dirExports = FindExportDirectory(Application.Context.FilesDir);
            if (dirExports != null)
            {
                // The path built here and the File built below both name
                // FilesDir/exports/fileName.
                string exportFilePath = CreateAndResetExportFilePath(fileName);
                if (StreamUtils.CreateFileFromStream(StreamUtils.GenerateStreamFromString(fileContent), exportFilePath))
                {
                    var file = new File(dirExports, fileName);
                    var fileUri = FileProvider.GetUriForFile(Application.Context, ExportAuthority, file);
                    // message/rfc822 with ExtraStream offers the file as an attachment; the
                    // chooser title comes from a string resource.
                    return LaunchAppChooserForIntent(activity, CreateIntent(Intent.ActionSend, fileUri), Resource.String.ha_feedback_intent_sharing_title);
                }
            }
            return false;
        }

        public static async Task<bool> ViewAssetFileWithExternalAppAsync(Context activity, int assetId, string exportedName)
        {
            File dirExports = FindExportDirectory(Application.Context.FilesDir);
            if (dirExports != null)
            {
                string exportFilePath = CreateAndResetExportFilePath(exportedName);
                // The copy runs on a thread-pool thread, so the caller's thread is not blocked
                // while the raw resource is written.
                var actionResult = await Task.Run(() => StreamUtils.CreateFileFromAsset(assetId, exportFilePath));
                if (!actionResult)
                {
                    return false;
                }

                var file = new File(dirExports, exportedName);
                var fileUri = FileProvider.GetUriForFile(Application.Context, ExportAuthority, file);

                return LaunchDefaultAppForIntent(activity, CreateIntent(Intent.ActionView, fileUri));
            }
            return false;
        }

        #endregion

        #region Helping methods

        private static string CreateAndResetExportFilePath(string fileName)
        {
            // Builds FilesDir/exports/fileName and deletes any earlier export with that name;
            // FindExportDirectory must already have created the folder.
            var filePath = Application.Context.FilesDir.AbsolutePath + File.Separator + ExportsFolderName + File.Separator + fileName;

            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            return filePath;
        }
        private static File FindExportDirectory(File baseDir)
        {
            File dirExports = new File(baseDir, ExportsFolderName);
            if (!dirExports.Exists())
            {
                // Mkdir creates only the last level, which is enough because FilesDir itself
                // exists. On failure it returns null, and the callers then return false.
                if (!dirExports.Mkdir())
                    return null;
            }
            return dirExports;
        }

        private static bool LaunchDefaultAppForIntent(Context activity, Intent intent)
        {
            // ResolveActivity returns null when no installed activity handles the intent. If the
            // handler is in this package, nothing is started and the method returns false.
            ComponentName resolver = intent.ResolveActivity(Application.Context.PackageManager);
            if (resolver != null)
            {
                if (!ResolverBelongsToThisPackage(resolver))
                {
                    activity.StartActivity(intent);
                    return true;
                }
            }
            return false;
        }

        private static bool LaunchAppChooserForIntent(Activity activity, Intent intent, int idTitle)
        {
            ComponentName resolver = intent.ResolveActivity(Application.Context.PackageManager);
            if (resolver != null)
            {
                if (!ResolverBelongsToThisPackage(resolver))
                {
                    activity.StartActivity(Intent.CreateChooser(intent, Application.Context.Resources.GetString(idTitle)));
                    return true;
                }
            }
            return false;
        }

        private static Intent CreateIntent(string intentAction, Android.Net.Uri dataUri)
        {
            var intent = new Intent(intentAction);
            // NewTask allows starting from the application context, which is not an activity, and
            // GrantReadUriPermission lets the receiving app read the content URI.
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
            if (string.Equals(Intent.ActionSend, intentAction))
            {
                intent.SetType(SendMimeType);
                intent.PutExtra(Intent.ExtraStream, dataUri);
            }
            else if (string.Equals(Intent.ActionView, intentAction))
            {
                // The MIME type comes from the content resolver, so the viewer gets the type the
                // FileProvider reports for the file.
                intent.SetDataAndType(dataUri, Application.Context.ContentResolver.GetType(dataUri));
            }
            return intent;
        }

        private static bool ResolverBelongsToThisPackage(ComponentName componentName)
        {
            bool result = false;
            if (componentName.PackageName == Application.Context.PackageName)
            {
                result = true;
            }
            return result;
        }

        #endregion
    }

    #endregion
}
