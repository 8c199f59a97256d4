/*
 * Where IFileHelper.Load reads a file from.
 */
namespace Quint4Configurator.Tools
{
    public enum Location
    {
        Resources,
        Storage,
    }
}
