/*
 * Small XML helpers that parse a string into a document, build an element with optional text, and
 * read element or attribute values without null checks at the call site.
 */
using System;
using System.Xml;
using System.Xml.Linq;

namespace Quint4Configurator.Tools
{
    public static class XmlUtils
    {
        #region Methods

        public static XDocument CreateXmlDocument(string input)
        {
            try
            {
                return XDocument.Parse(input);
            }
            catch (XmlException exception)
            {
                // Malformed XML, including an empty string, is reported as an ArgumentException,
                // with the parse error kept as the inner exception.
                throw new ArgumentException("The input XML is not well-formed", nameof(input), exception);
            }
        }

        public static XElement CreateXmlElement(string elementName, string elementValue)
        {
            var element = new XElement(elementName);
            // Skipping null leaves the element empty, since assigning null to Value throws.
            if (elementValue != null)
            {
                element.Value = elementValue;
            }

            return element;
        }

        /// <summary>
        /// Both finders return null for a missing node instead of throwing.
        /// </summary>
        public static string FindXmlElementValue(XElement xmlElement)
        {
            if (xmlElement != null)
            {
                return xmlElement.Value;
            }

            return null;
        }

        public static string FindXmlAtributeValue(XAttribute xmlAtribute)
        {
            if (xmlAtribute != null)
            {
                return xmlAtribute.Value;
            }

            return null;
        }
        #endregion
    }
}
