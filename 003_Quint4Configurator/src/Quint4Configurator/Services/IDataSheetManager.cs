/*
 * Asynchronously fetches a product's data sheet by language and exposes the last URL used.
 */
using System.Threading.Tasks;

namespace Quint4Configurator.Services
{
    public interface IDataSheetManager
    {
        string LastDataSheetUrl { get; }

        Task<string> GetDataSheet(string productId, string language);
    }
}
