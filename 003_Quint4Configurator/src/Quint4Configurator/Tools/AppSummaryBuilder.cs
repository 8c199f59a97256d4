/*
 * Joins a required line and an optional second line with the platform newline. A null or empty
 * optional line returns the first line unchanged.
 */
using System;
using System.Collections.Generic;
using Quint4Configurator.Constants;

namespace Quint4Configurator.Tools
{
    class AppSummaryBuilder
    {
        public static string Build(string mandatoryLine, string optionalLine)
        {
            if (string.IsNullOrEmpty(optionalLine))
            {
                return mandatoryLine;
            }
            var lines = new List<string>();
            lines.Add(mandatoryLine);
            lines.Add(optionalLine);
            return string.Join(Environment.NewLine, lines);
        }
    }
}
