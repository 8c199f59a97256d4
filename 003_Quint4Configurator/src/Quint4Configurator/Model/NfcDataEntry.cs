/*
 * Plain record for one named value: its current and default values, a position given by Address,
 * Bytes, Bits and BitPosition, Min and Max limits, a Scaling factor with Units, a BaseData flag
 * and a Description. All members are unchecked auto-properties, so nothing here keeps Value within
 * Min and Max or the position fields consistent.
 */
namespace Quint4Configurator.Model
{
    public class NfcDataEntry
    {
        public int Value
        {
            get;
            set;
        }
        public int Address
        {
            get;
            set;
        }
        public int Bytes
        {
            get;
            set;
        }
        public int Bits
        {
            get;
            set;
        }
        public int BitPosition
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public int DefaultValue
        {
            get;
            set;
        }
        public int Min
        {
            get;
            set;
        }
        public int Max
        {
            get;
            set;
        }
        public double Scaling
        {
            get;
            set;
        }
        public string Units
        {
            get;
            set;
        }
        public bool BaseData
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
    }
}
