/*
 * Looks up a raw resource by name and hands it to ExportHelper to be copied and opened in an
 * external app, showing a toast when either step fails.
 */
using Android.App;
using Android.Widget;
using Quint4ConfiguratorAppNative.Droid.Utils;
using Quint4ConfiguratorAppNativeCore.Services;

namespace Quint4ConfiguratorAppNative.Droid.Services
{
    class AssetsService : IAssetsService
    {
        public async void Export(string assetName, string exportedName)
        {
            // GetIdentifier returns 0 when no raw resource has that name, which leads to the
            // second toast. Because the method is async void, callers cannot await it or see its
            // outcome.
            int assetId = Application.Context.Resources.GetIdentifier(assetName, RawResourceType, Application.Context.PackageName);
            if (assetId != 0)
            {
                var actionResult = await ExportHelper.ViewAssetFileWithExternalAppAsync(Application.Context, assetId, exportedName);
                if (!actionResult)
                {
                    AndroidSystemHelper.ShowToast(Application.Context, Resource.String.export_no_file_export, ToastLength.Short);
                }
            }
            else
            {
                AndroidSystemHelper.ShowToast(Application.Context, Resource.String.export_no_file_config, ToastLength.Short);
            }
        }

        private const string RawResourceType = "raw";
    }
}
