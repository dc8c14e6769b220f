using System;
using System.Collections.Generic;
using System.Xml;

namespace SimpleText.Framework
{
    /// <summary>
    /// Represents the language version xml file: projectname, description, languages, textDefinitions.
    /// </summary>
    public class LanguageVersioningModel
    {
        #region Member variables, member functions, constructors and static factory methods
        /// <summary>
        /// Keeps the ProjectName element in the xml file.
        /// </summary>
        private string _ProjectName;

        public string ProjectName {
            get { return _ProjectName; }
            set { _ProjectName = value; }
        }

        /// <summary>
        /// Keeps the description element in the xml file.
        /// </summary>
        private string _Description;

        public string Description {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Keeps the MasterLanguageShorName in the root element.
        /// </summary>
        private string _MasterLanguageShortName;

        public string MasterLanguageShortName {
            get { return _MasterLanguageShortName; }
            set { _MasterLanguageShortName = value; }
        }

        /// <summary>
        /// Keeps a list of all languages within the languages element.
        /// </summary>
        private List<Language> _Languages;

        public List<Language> Languages {
            get { return _Languages; }
            set { _Languages = value; }
        }

        /// <summary>
        /// Keeps all the texts within the texts element.
        /// </summary>
        private Dictionary<string, TextDefinition> _TextDefinitions;

        public Dictionary<string, TextDefinition> TextDefinitions {
            get { return _TextDefinitions; }
            set { _TextDefinitions = value; }
        }

        /// <summary>
        /// The constructors never set this and GetAsXml never writes it.
        /// </summary>
        private string _LoadedFromXmlFilePath ;
        public string LoadedFromXmlFilePath  {
            get { return _LoadedFromXmlFilePath ; }
            set { _LoadedFromXmlFilePath  = value; }
    }
        #endregion

        #region Constructors and initialization methods
        /// <summary>
        /// Initializes a new version the LanguageVersioningModel class.
        /// </summary>
        /// <param name="xml">An xml string to initialize this object with (parse this string as XML).</param>
        public LanguageVersioningModel(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With a null XmlResolver, LoadXml does not fetch external resources such as DTDs or
            // external entities referenced by the document.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);

            InitLanguageVersioningModel(xmlDoc);
        }

        /// <summary>
        /// Initializes a new version the LanguageVersioningModel class.
        /// </summary>
        /// <param name="xmlDoc">An XmlDocument object to initialize this object with.</param>
        public LanguageVersioningModel(XmlDocument xmlDoc)
        {
            // The caller's document is used as given, and its resolver setting is not changed
            // here.
            InitLanguageVersioningModel(xmlDoc);
        }

        /// <summary>
        /// Initializes a new version the LanguageVersioningModel class.
        /// </summary>
        /// <param name="xmlDoc">An XmlDocument object to initialize this object with.</param>
        protected void InitLanguageVersioningModel(XmlDocument xmlDoc)
        {
            // Initialize lists and dictionaries.
            this.Languages = new List<Language>();
            // Fresh collections mean a repeated call replaces the earlier contents rather than
            // merging into them.
            this.TextDefinitions = new Dictionary<string, TextDefinition>();

            // Set main element values.
            this.ProjectName = xmlDoc.SelectSingleNode("/languageversioning").Attributes["projectName"].Value;

            if( xmlDoc.SelectSingleNode("/languageversioning/description") != null ) {
                this.Description  = xmlDoc.SelectSingleNode("/languageversioning/description").InnerText;
            }

            if( xmlDoc.SelectSingleNode("/languageversioning").Attributes["masterLanguageShortName"] != null ) {
                this.MasterLanguageShortName = xmlDoc.SelectSingleNode("/languageversioning").Attributes["masterLanguageShortName"].Value;
            }

            // Distribute languages into their lists.
            XmlNodeList languageNodes = xmlDoc.SelectNodes("//language");
            foreach(XmlNode languageNode in languageNodes) {
                Language language = new Language();
                language.InitWithXml(languageNode);

                this.Languages.Add(language);
            }

            // Distribute text definitions into their dictionary.
            XmlNodeList textDefinitionNodes = xmlDoc.SelectNodes("//textDefinitions/textDefinition");
            foreach(XmlNode textDefinitionNode in textDefinitionNodes) {
                TextDefinition textDefinition = new TextDefinition();
                textDefinition.InitWithXml(textDefinitionNode);

                // Add throws ArgumentException on a duplicate name, so a file with two
                // textDefinition elements of the same name fails to load.
                this.TextDefinitions.Add(textDefinition.Name, textDefinition);
            }
        }
        #endregion

        #region Translated-text-xml rendering methods
        /// <summary>
        /// Writes the format that InitLanguageVersioningModel reads, so the output can be loaded
        /// again. Text definitions appear in dictionary enumeration order and are not sorted.
        /// </summary>
        public string GetAsXml()
        {
            string xml = "";
            string baseIndent = "\t";

            // A null MasterLanguageShortName is written as an empty attribute. On reload it
            // becomes an empty string, not null.
            xml += "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<languageversioning\r\n\tprojectName=\""+System.Security.SecurityElement.Escape(this.ProjectName)+"\"\r\n\tmasterLanguageShortName=\""+this.MasterLanguageShortName+"\"\r\n>\r\n";

            if( !(String.IsNullOrEmpty(this.Description )) ) {
                xml += baseIndent+"<description><![CDATA["+this.Description +"]]></description>\r\n";
            }

            // Loop through languages
            xml += baseIndent+"<languages>\r\n";
            foreach(Language language in this.Languages ) {
                // Each child already ends with \r\n, so the extra \r\n leaves a blank line between
                // entries.
                xml += language.GetAsXml(baseIndent+"\t")+"\r\n";
            }
            xml += baseIndent+"</languages>\r\n";

            // Loop through texts
            xml += baseIndent+"<textDefinitions>\r\n";
            foreach(TextDefinition textDefinition in this.TextDefinitions.Values ) {
                xml += textDefinition.GetAsXml(baseIndent+"\t")+"\r\n";
            }
            xml += baseIndent+"</textDefinitions>\r\n";

            // End root element.
            xml += "</languageversioning>\r\n";

            return xml;
        }
        #endregion
    }
}
