/*
 * Declares exporting a named asset under a new given name.
 */
namespace Quint4ConfiguratorAppNativeCore.Services
{
    public interface IAssetsService
    {
        void Export(string assetName, string exportedName);
    }
}
