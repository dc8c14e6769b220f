/*
 * Holds one translation, the content of a definition in a single language, read from and written
 * as a <text> element whose language attribute holds the short name.
 */
using System.Xml;

namespace SimpleText.Framework
{
    /// <summary>
    /// Represents a text with its content and language.
    /// </summary>
    public class Text
    {
        private string _Content; 
        public string Content {
            get { return _Content; }
            set { _Content = value; }
        }

        private string _LanguageShortName; 
        public string LanguageShortName {
            get { return _LanguageShortName; }
            set { _LanguageShortName = value; }
        }

        public Text()
        {
        }

        public void InitWithXml(XmlNode xmlNode)
        {
            this.Content = xmlNode.InnerText;
            this.LanguageShortName    = xmlNode.Attributes["language"].Value;
        }

        public string GetAsXml()
        {
            return GetAsXml("");
        }

        public string GetAsXml(string baseIndent)
        {
            // Returns a single line with no line break; TextDefinition.GetAsXml appends the \r\n
            // after each text.
            return baseIndent+"<text language=\""+LanguageShortName+"\"><![CDATA["+this.Content+"]]></text>";
          }
    }
}
