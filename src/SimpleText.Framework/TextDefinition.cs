/*
 * Groups every translation of one named text, along with optional comment, translator comment and
 * source notes, in a dictionary keyed by language short name. InitWithXml fills it from a
 * <textDefinition> element, and GetAsXml writes the same shape back, with each Text handling its
 * own <text> child. Importer and TextEngine read translations through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SimpleText.Framework
{
    /// <summary>
    /// Represents a text definition.
    /// </summary>
    public class TextDefinition
    {
        private string  _Name           ;
        private string  _Comment        ;
        private string  _TranslatorComment      ;
        private string  _Source         ;

        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Comment {
            get { return _Comment; }
            set { _Comment = value; }
        } 


        public string TranslatorComment {
            get { return _TranslatorComment; }
            set { _TranslatorComment = value; }
        } 


        public string Source {
            get { return _Source; }
            set { _Source = value; }
        } 


        private Dictionary<string, Text> _Texts;
        public Dictionary<string, Text> Texts {
            get { return _Texts; }
            set { _Texts = value; }
        }

        public TextDefinition()
        {
            // Created here so the indexer and InitWithXml can add texts without a null check.
            this.Texts = new Dictionary<string, Text>();
        }

	    /// <summary>
	    /// Reading a language that has no entry returns null instead of throwing, and
	    /// TextEngine.Get treats that null as a missing text. Assigning adds the entry or replaces
	    /// the existing one.
	    /// </summary>
	    public Text this[string languageShortName] {
		    get { 
			    if( this.Texts.ContainsKey(languageShortName) ) {
                    return this.Texts[languageShortName];
                } else {
                    return null;
                }
		    }
		    set { 
                this.Texts[languageShortName] = value; 
		    }
	    }

        public void InitWithXml(XmlNode xmlNode)
        {
            // The name attribute is required; if it is missing, the lookup is null and reading
            // Value throws.
            this.Name = xmlNode.Attributes["name"].Value;

            XmlNode commentNode    = xmlNode.SelectSingleNode("comment");
            XmlNode translatorCommentNode    = xmlNode.SelectSingleNode("translatorComment");
            XmlNode sourceNode    = xmlNode.SelectSingleNode("source");

            if( commentNode    != null ) { this.Comment    = commentNode.InnerText;    }
            if( translatorCommentNode  != null ) { this.TranslatorComment  = translatorCommentNode.InnerText;  }
            if( sourceNode     != null ) { this.Source     = sourceNode.InnerText;     }

            // Distribute child texts into Texts dictionary.
            foreach(XmlNode textNode in xmlNode.SelectNodes("text")) {
                Text text = new Text();
                text.InitWithXml(textNode);
                // Texts are keyed by their language attribute, so when two <text> elements share a
                // language only the later one is kept.
                this.Texts[text.LanguageShortName] = text;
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

            // The name goes through SecurityElement.Escape, so characters such as & or < become
            // entities inside the attribute value.
            xml += baseIndent+"<textDefinition name=\""+System.Security.SecurityElement.Escape(this.Name)+"\">\r\n";
      
            // Each note is written only when non-empty, so a null note and an empty one both come
            // back as an absent element.
            if( !(String.IsNullOrEmpty(this.Comment)) ) {
                xml += baseIndent+tabIndent+"<comment><![CDATA["+this.Comment+"]]></comment>\r\n";
            }
            if( !(String.IsNullOrEmpty(this.TranslatorComment)) ) {
                xml += baseIndent+tabIndent+"<translatorComment><![CDATA["+this.TranslatorComment+"]]></translatorComment>\r\n";
            }
            if( !(String.IsNullOrEmpty(this.Source)) ) {
                xml += baseIndent+tabIndent+"<source><![CDATA["+this.Source+"]]></source>\r\n";
            }

            // Texts are written in the dictionary's enumeration order, one per line, indented one
            // tab deeper than the element.
            foreach(Text text in this.Texts.Values) {
                xml += text.GetAsXml( baseIndent+"\t" )+"\r\n";
            }

            xml += baseIndent+"</textDefinition>\r\n";

            return xml;
        }
    }
}
