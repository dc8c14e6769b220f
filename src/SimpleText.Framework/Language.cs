/*
 * Holds one language of the model: a display name, the ShortName that keys texts and import
 * columns, a culture name and an optional comment, read from and written back to a <language>
 * element.
 */
using System;
using System.Xml;

namespace SimpleText.Framework
{
    public class Language
    {
        private string _Name; 
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Comment; 
        public string Comment {
            get { return _Comment; }
            set { _Comment = value; }
        }         

        private string _ShortName; 
        public string ShortName {
            get { return _ShortName; }
            set { _ShortName = value; }
        }

        private string _CultureName; 
        public string CultureName {
            get { return _CultureName; }
            set { _CultureName = value; }
        }


        public void InitWithXml(XmlNode xmlNode)
        {
            // All three attributes are required; if one is missing, the lookup yields null and
            // reading Value throws.
            this.Name = xmlNode.Attributes["name"].Value;
            this.ShortName = xmlNode.Attributes["shortName"].Value;
            this.CultureName = xmlNode.Attributes["cultureName"].Value;

            XmlNode commentNode = xmlNode.SelectSingleNode("comment");
            // The comment element is optional; without it, Comment keeps its previous value.
            if( commentNode != null ) {
                this.Comment = commentNode.InnerText;
            }
        }

        public string GetAsXml()
        {
            return GetAsXml("");
        }

        public string GetAsXml(string baseIndent)
        {
            string tabIndent = "\t";
            string xml = "";

            xml += baseIndent+"<language name=\""+this.Name+"\" shortName=\""+this.ShortName+"\" cultureName=\""+this.CultureName+"\">\r\n";

            // The comment goes inside CDATA and is written only when non-empty, so an empty
            // comment comes back as absent on the next load.
            if( !(String.IsNullOrEmpty(this.Comment)) ) {
                xml += baseIndent+tabIndent+"<comment><![CDATA["+this.Comment+"]]></comment>\r\n";
            }

            xml += baseIndent+"</language>\r\n";

            return xml;
        }
    }
}
