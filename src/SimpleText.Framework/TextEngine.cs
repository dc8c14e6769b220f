using System;
using System.Xml;

namespace SimpleText.Framework
{
    /// <summary>
    /// Decides what Get returns when a definition is missing, has no text in the current language,
    /// or has empty content.
    /// </summary>
    public enum MissingTextBehaviours {
        Ignore, ReturnWarning, Abort
    }

    /// <summary>
    /// Looks up texts in a LanguageVersioningModel for one language. SetLanguageByShortname must be
    /// called before any Get.
    /// </summary>
    public class TextEngine
    {
        #region Member variables, member functions, constructors and static factory methods
        /// <summary>
        /// Keeps the model for this TextEngine object.
        /// </summary>
        private LanguageVersioningModel _Model;

        protected LanguageVersioningModel Model {
            get { return _Model; }
            set { _Model = value; }
        }

        /// <summary>
        /// Keeps the language shortname to translate into.
        /// </summary>
        private string _LanguageShortname;

        protected string LanguageShortname {
            get { return _LanguageShortname; }
            set { _LanguageShortname = value; }
        }

        /// <summary>
        /// Keeps the behaviour engines should take if they find a missing text.
        /// Default is to just return a warning in text in line.
        /// </summary>
        public MissingTextBehaviours MissingTextBehaviour = MissingTextBehaviours.ReturnWarning;

        /// <summary>
        /// Initializes a new verion the TextEngine class.
        /// </summary>
        /// <param name="xml">An xml string to initialize this object with (parse this string as XML).</param>
        public TextEngine(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With a null XmlResolver, LoadXml does not fetch external resources referenced by the
            // document.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);

            InitTextEngine(xmlDoc);
        }

        /// <summary>
        /// Initializes a new verion the TextEngine class.
        /// </summary>
        /// <param name="xmlDoc">An XmlDocument object to initialize this object with.</param>
        public TextEngine(XmlDocument xmlDoc)
        {
            InitTextEngine(xmlDoc);
        }

        /// <summary>
        /// Initializes a new verion the TextEngine class.
        /// </summary>
        /// <param name="xmlDoc">An XmlDocument object to initialize this object with.</param>
        protected void InitTextEngine(XmlDocument xmlDoc)
        {
            this.Model = new LanguageVersioningModel(xmlDoc);
        }
        #endregion

        #region Language selection methods
        public void SetLanguageByShortname(string languageShortname) {
            this.LanguageShortname = languageShortname;
        }
        #endregion

        /// <summary>
        /// Gets text on a format convenient for wriing directly to a web page,in respect
        /// of newline and various characters with special meaning to HTML.
        /// (The content text in SimpleText.Framework.Text.Content is the raw content value unparsed.)
        /// </summary>
        /// <param name="textDefinitionName">Name of text definition to return texts from.</param>
        /// <returns>The text with text definition name in thesupplied language.</returns>
        public string GetWeb(string textDefinitionName)
        {
            // Encoding has to come before the newline replacement, or the inserted <br /> tags
            // would be encoded too. "\r\n" is replaced first, so a Windows line break gives one
            // <br /> instead of a stray \r before the tag.
            return System.Web.HttpUtility.HtmlEncode(this.Get(textDefinitionName)).Replace("\r\n", "<br />").Replace("\n", "<br />");
        }

        public string GetJscript(string textDefinitionName)
        {
            // Backslashes are doubled first; doing this later would also double the backslashes
            // added for quotes and newlines. For example, it's becomes it\'s, usable inside a
            // single- or double-quoted JavaScript string.
            return this.Get(textDefinitionName).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r\n", "\\r\\n").Replace("\n", "\\n");
        }

        /// <summary>
        /// Gets text.
        /// </summary>
        /// <param name="textDefinitionName">Name of text definition to return texts from.</param>
        /// <returns>The text with text definition name in thesupplied language.</returns>
        public string Get(string textDefinitionName)
        {
            // This is checked on every call because the language is set after construction, not by
            // the constructors.
            if( this.LanguageShortname == null ) {
                throw new ApplicationException("No language short name set (call SetLanguageByShortname(...) after initializing the TextEngine object)");
            }

            string foundText = null;

            TextDefinition textDefinition = null;
            if( this.Model.TextDefinitions.ContainsKey(textDefinitionName) ) {
                textDefinition = this.Model.TextDefinitions[textDefinitionName];
            }

            Text text = null;
            if( textDefinition != null ) {
                text = textDefinition[this.LanguageShortname];
            }

            bool displayWarning = false;
            // A missing text and an empty Content are treated the same way, so an empty
            // translation also falls back to MissingTextBehaviour.
            if( text == null ) {
                displayWarning = true;
            } else {
                if( String.IsNullOrEmpty(text.Content) ) {
                    displayWarning = true;
                } 
            }

            if( displayWarning ) {
                switch( this.MissingTextBehaviour ) {
                    case MissingTextBehaviours.Ignore :
                        foundText = "";
                        break;

                    case MissingTextBehaviours.ReturnWarning :
                        // For definition "title" in language "en" this gives "#title_en#".
                        foundText = "#"+textDefinitionName+"_"+this.LanguageShortname+"#";                        
                        break;

                    case MissingTextBehaviours.Abort:
                        throw new ApplicationException("No text with definition name \""+textDefinitionName+"\" and language short name "+this.LanguageShortname+" found among the loaded texts");
                }                
            } else {
                foundText = text.Content;
            }

            return foundText;
        }
    }
}
