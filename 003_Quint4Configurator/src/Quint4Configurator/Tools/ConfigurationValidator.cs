/*
 * Guard checks that run before configuration operations touch files. They throw
 * ArgumentNullException for a null configurator and ArgumentException for a null or empty name or
 * part number.
 */
using System;
using Quint4Configurator.Model;

namespace Quint4Configurator.Tools
{
    public static class ConfigurationValidator
    {
        public static void ValidateExistsConfiguration(string configurationName)
        {
            if (string.IsNullOrEmpty(configurationName))
            {
                throw new ArgumentException("configurationName");
            }
        }

        /// <summary>
        /// Checks the configurator before the part number, so when both are missing the
        /// ArgumentNullException wins. The load-user and save checks test the name first instead.
        /// </summary>
        public static void ValidateLoadDeviceConfiguration(string partNumber, IPowerSupplyConfigurator configurator)
        {
            if (configurator == null)
            {
                throw new ArgumentNullException("configurator");
            }

            if (string.IsNullOrEmpty(partNumber))
            {
                throw new ArgumentException("The PartNumber cannot be null or empty", "partNumber");
            }
        }

        /// <summary>
        /// Whitespace-only names pass, since only null and empty are rejected.
        /// </summary>
        public static void ValidateLoadUserConfiguration(string configurationName, IPowerSupplyConfigurator configurator)
        {
            if (string.IsNullOrEmpty(configurationName))
            {
                throw new ArgumentException("configurationName");
            }

            if (configurator == null)
            {
                throw new ArgumentNullException("configurator");
            }
        }

        /// <summary>
        /// Same rules and order as the user-configuration load check.
        /// </summary>
        public static void ValidateSaveConfiguration(string configurationName, IPowerSupplyConfigurator configurator)
        {
            if (string.IsNullOrEmpty(configurationName))
            {
                throw new ArgumentException("configurationName");
            }

            if (configurator == null)
            {
                throw new ArgumentNullException("configurator");
            }
        }
    }
}
