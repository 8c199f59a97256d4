/*
 * Reads an asset bundled with the app into a string.
 */
using System.IO;
using Android.App;
using Android.Content.Res;

namespace Quint4ConfiguratorAppNative.Droid.Utils
{
    public class AssetsHelper
    {
        public static string ReadFileContentFromAssets(Activity activity, string assetFileName)
        {
            // Disposing the reader closes the asset stream, and a missing asset name makes Open
            // throw, which is not caught here.
            using (StreamReader sr =
                new StreamReader(activity.Assets.Open(assetFileName)))
            {
                var content = sr.ReadToEnd();
                return string.IsNullOrEmpty(content) ? string.Empty : content;
            }
        }
    }
}
