/*
 * Merges the rows of a DataTable into a LanguageVersioningModel. Columns whose names equal a
 * language's ShortName are paired with that language, and each row's "name" cell picks the text
 * definition to create or update. Unknown names get a new TextDefinition holding every matched
 * column's value. Known names get their non-empty cells written over, or added to, the existing
 * Text objects. Each change is reported through WriteDebugLine, and RunInTestMode produces the
 * same report without touching the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace SimpleText.Framework
{
    public class Importer
    {
        private TextWriter _DebugWriter;
        public TextWriter DebugWriter {
            get { return _DebugWriter; }
            set { _DebugWriter = value; }
        }

        /// <summary>
        /// When true, DoImport only reports what it would change, because every write to the model
        /// is guarded by this flag.
        /// </summary>
        private bool _RunInTestMode = false;
        public bool RunInTestMode {
            get { return _RunInTestMode; }
            set { _RunInTestMode = value; }
        }

        public Importer()
        {
        }

        public void DoImport(LanguageVersioningModel model, DataTable importDataTable) {
            // The match is exact and case-sensitive, so a column named "EN" is not paired with
            // ShortName "en". Columns without a matching language, including "name", are ignored.
            List<Language> matchingLanguages = new List<Language>();  // Matching the importDataTable columns with languages.

            // Find out which of the model's languages exist in the importDataTable (by column names).
            foreach(Language language in model.Languages) {
                foreach(DataColumn column in importDataTable.Columns) {
                    if( language.ShortName == column.ColumnName ) {
                        matchingLanguages.Add(language);
                    }
                }
            }

            string name = null;
            TextDefinition existingTextDefinition = null;

            foreach(DataRow row in importDataTable.Rows) {
                // The table must have a "name" column. Convert.ToString turns a DBNull cell into
                // an empty string, which is then looked up as a name.
                name = Convert.ToString( row["name"] );

                // Skip the dummy row name.
                if( name == "dummy_do_not_translate_edit_or_delete" ) {
                    continue;
                }

                if( model.TextDefinitions.ContainsKey(name) ) {
                    existingTextDefinition = model.TextDefinitions[name];
                } else {
                    existingTextDefinition = null;
                }

                // Does the text not exist - if so, create a new text definition.
                if( existingTextDefinition == null ) {
                    TextDefinition newTextDefinition = new TextDefinition();
                    newTextDefinition.Name = name;

                    WriteDebugLine("Adding: "+name);

                    foreach(Language language in matchingLanguages) {
                        WriteDebugLine("+ "+language.ShortName+": "+GetSubstring(Convert.ToString( row[language.ShortName] ), 30));

                        // Unlike the update branch, values are stored even when empty, so a new
                        // definition gets a Text for every matched language.
                        Text text = new Text();
                        text.LanguageShortName = language.ShortName;
                        text.Content = Convert.ToString( row[language.ShortName] );
                        newTextDefinition[language.ShortName] = text;
                    }

                    WriteDebugLine("");

                    // Finally, add the new text definition to the model.
                    if( RunInTestMode == false ) {
                        model.TextDefinitions[name] = newTextDefinition;
                    }
                }  else {             // Or does the text already exist - if so, let's add the new translations that are not set.
                    string newContent = null;
                    string outputDebug = "";

                    // Example: with en and de matched, an existing en text, and a row holding en
                    // "Hi" and de "Hallo", the en content is replaced and a new de Text is added.
                    // An empty de cell would add nothing.
                    foreach(Language language in matchingLanguages) {
                        newContent = Convert.ToString( row[language.ShortName] );
                        if( existingTextDefinition.Texts.ContainsKey(language.ShortName) ) {
                            // An empty cell never clears an existing translation; it is skipped
                            // and gets no report line.
                            if( !(String.IsNullOrEmpty( newContent ) ) ) {
                                outputDebug += "- "+language.ShortName+": "+GetSubstring(newContent, 30)+"\r\n";

                                // Override existing with the new ones.
                                if( RunInTestMode == false ) {
                                    existingTextDefinition[language.ShortName].Content = newContent;
                                }
                            }
                            continue;
                        } else {
                            if( !(String.IsNullOrEmpty( newContent ) ) ) {
                                outputDebug += "+ "+language.ShortName+": "+GetSubstring(newContent, 30)+"\r\n";

                                Text text = new Text();
                                text.LanguageShortName = language.ShortName;
                                text.Content = newContent;

                                // Add the new language text to the existing text definition.
                                if( RunInTestMode == false ) {
                                    existingTextDefinition[language.ShortName] = text;
                                }
                            }
                        }
                    }

                    // Lines are collected first so the "Updating:" header appears only when at
                    // least one language was changed or added.
                    if( outputDebug != "" ) {
                        WriteDebugLine("Updating: "+name);
                        WriteDebugLine(outputDebug);
                    }
                }
            }
        }

        /// <summary>
        /// Shortens values for the report: a 40-character string becomes its first 30 characters
        /// plus "...", and strings of 30 or fewer characters come back unchanged.
        /// </summary>
        protected string GetSubstring(string input, int length)
        {
            return (input.Length > length) 
                ? input.Substring(0, length)+"..." 
                : input;
        }

        // WriteDebugLine and WriteDebug - utility methods so that the DebugWriter can be redirected.
        protected void WriteDebugLine(string text)
        {
            WriteDebug(text+"\r\n");
        }

        protected void WriteDebug(string text)
        {
            if( DebugWriter == null ) {
                Console.Write(text);
                return;
            }

            // Text is echoed to the console as well as to a redirected writer. When DebugWriter is
            // Console.Out itself, this check keeps each line from appearing twice.
            if( DebugWriter != Console.Out ) {
                Console.Write(text);
            }

            DebugWriter.Write(text);
        }
    }
}
