/*
 * Element and attribute names shared by Serialize and Deserialize; changing any value stops
 * previously saved files from matching.
 */
namespace Quint4Configurator.Constants
{
    public static class XmlPowerSupplyConfigurationConstants
    {
        public const string Parameters = "Parameters";
        public const string Parameter = "Parameter";       
        public const string ParameterName = "Parameter_Name";
        public const string ParameterValue = "Parameter_Value";
        public const string PartNumberAttribute = "PartNumber";
    }
}
