using System;
using System.Globalization;

namespace Quint4ConfiguratorAppNative.Droid.Utils
{
    public static class CultureHelper
    {
        public static String EnforceCurrentCultureSeparator(this String decimalString, bool checkThousands = false)
        {
            string retString = decimalString;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            if (checkThousands)
            {
                // at this time we only take execution time if we actually need to check for thousands separator also.
                int indexPoint = retString.IndexOf(".");
                int indexComma = retString.IndexOf(",");

                if ((indexPoint == -1) ^ (indexComma == -1)) // if both exist or neither exists we do nothing. If one of those conditions are met we are required to do something
                {
                    retString = decimalString.Replace(".", separator);
                    retString = retString.Replace(",", separator);
                }
            }
            else
            {
                retString = decimalString.Replace(".", separator);
                retString = retString.Replace(",", separator);
            }
            return retString;
        }
    }
}
