/*
 * Formats log lines as the level name, the time of day with milliseconds and the message. The
 * compiler keeps calls to both Write overloads only when TRACE is defined.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Quint4Configurator.Tools
{
    public class Logger
    {
        public enum LogLevel { Debug, Warning, Error }

        #region Helpers

        private static string GetTimeStamp()
        {
            // Invariant culture keeps the 24-hour format independent of the locale.
            return DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }
        #endregion

        #region Public Members
        [Conditional("TRACE")]
        public static void Write(string value, LogLevel level)
        {
            var currentMessage = "[" + LevelToString(level) + "] " + GetTimeStamp() + ": " + value;
        }

        [Conditional("TRACE")]
        public static void Write(string value)
        {
        }
        #endregion

        #region Helpers
        private static string LevelToString(LogLevel level)
        {
            // Enum.GetName returns the member name, for example "Warning".
            return Enum.GetName(typeof(LogLevel), level);
        }
        #endregion
    }
}
