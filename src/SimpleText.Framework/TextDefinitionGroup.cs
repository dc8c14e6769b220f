/*
 * Holds a named group of text definitions keyed by name, with optional comment, translator comment
 * and source text, and converts it to and from XML. InitWithXml reads a textDefinitionGroup
 * element and passes each textDefinitions/textDefinition child to TextDefinition.InitWithXml.
 * GetAsXml writes the same element shape back with tab indentation and CRLF line endings. The
 * indexer and both XML methods share one dictionary of definitions.
 */
namespace SimpleText.Framework {
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class TextDefinitionGroup {
        private string name;
        private Dictionary<string, TextDefinition> textDefinitions;
        private string source;
        private string comment;
        private string translatorComment;

        public TextDefinitionGroup() {
            TextDefinitions = new Dictionary<string, TextDefinition>();
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }
        public Dictionary<string, TextDefinition> TextDefinitions {
            get { return textDefinitions; }
            set { textDefinitions = value; }
        }
        public string Source {
            get { return source; }
            set { source = value; }
        }
        public string Comment {
            get { return comment; }
            set { comment = value; }
        }
        public string TranslatorComment {
            get { return translatorComment; }
            set { translatorComment = value; }
        }
        public TextDefinition this[string textDefinitionName] {
            get {
                // An unknown name returns null rather than throwing, while the setter adds a new
                // entry or replaces an existing one.
                if (TextDefinitions.ContainsKey(textDefinitionName)) {
                    return TextDefinitions[textDefinitionName];
                } else {
                    return null;
                }
            }
            set {
                TextDefinitions[textDefinitionName] = value;
            }
        }

        public void InitWithXml(XmlNode xmlNode) {
            // A missing name attribute makes the Attributes lookup return null, so reading Value
            // throws a NullReferenceException.
            Name = xmlNode.Attributes["name"].Value;
            var commentNode = xmlNode.SelectSingleNode("comment");
            var translatorCommentNode = xmlNode.SelectSingleNode("translatorComment");
            var sourceNode = xmlNode.SelectSingleNode("source");
            // Absent child elements leave the current property values untouched, so loading into a
            // populated group keeps its earlier values.
            if (commentNode != null) {
                Comment = commentNode.InnerText;
            }
            if (translatorCommentNode != null) {
                TranslatorComment = translatorCommentNode.InnerText;
            }
            if (sourceNode != null) {
                Source = sourceNode.InnerText;
            }
            foreach (XmlNode textDefinitionNode in xmlNode.SelectNodes("textDefinitions/textDefinition")) {
                var textDefinition = new TextDefinition();
                textDefinition.InitWithXml(textDefinitionNode);
                // A later definition with the same Name replaces an earlier one, and entries
                // already in the dictionary but not in the XML are kept.
                TextDefinitions[textDefinition.Name] = textDefinition;
            }
        }

        public string GetAsXml() {
            return GetAsXml("");
        }

        public string GetAsXml(string baseIndent) {
            string indentBlock = "\t";
            string xml = "";
            // Name is escaped as an attribute value, while the three text fields go into CDATA
            // sections verbatim.
            xml += baseIndent + "<textDefinitionGroup name=\"" + System.Security.SecurityElement.Escape(Name) + "\">\r\n";
            if (!String.IsNullOrEmpty(Comment)) {
                xml += baseIndent + indentBlock + "<comment><![CDATA[" + Comment + "]]></comment>\r\n";
            }
            if (!String.IsNullOrEmpty(TranslatorComment)) {
                xml += baseIndent + indentBlock + "<translatorComment><![CDATA[" + TranslatorComment + "]]></translatorComment>\r\n";
            }
            if (!String.IsNullOrEmpty(Source)) {
                xml += baseIndent + indentBlock + "<source><![CDATA[" + Source + "]]></source>\r\n";
            }
            xml += baseIndent + indentBlock + "<textDefinitions>\r\n";
            foreach (var textDefinition in TextDefinitions.Values) {
                // Each definition sits two tabs deeper than baseIndent, so a base of one tab puts
                // it at three tabs, and output order follows dictionary enumeration.
                xml += textDefinition.GetAsXml(baseIndent + indentBlock + "\t") + "\r\n";
            }
            xml += baseIndent + indentBlock + "</textDefinitions>\r\n";
            xml += baseIndent + "</textDefinitionGroup>\r\n";
            return xml;
        }
    }
}
