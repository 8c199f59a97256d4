/*
 * Holds an address and a start and end address as plain integers.
 */
namespace Quint4Configurator.Model
{
    public class ChecksumEntry
    {
        public int adress { get; set; }
        public int startadr { get; set; }
        public int endadr { get; set; }
    }
}
