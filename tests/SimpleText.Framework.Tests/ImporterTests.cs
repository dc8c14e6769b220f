/*
 * Tests the importer by building a DataTable with the columns name, en, da and note, running
 * DoImport on a model loaded from TestXml.Model, and then checking both the model's text
 * definitions and the report written to DebugWriter. The three tests cover adding and merging,
 * skipping rows and cells, and test mode, where the report is produced but the model must not
 * change.
 */
using System.Data;
using System.IO;
using Xunit;

namespace SimpleText.Framework.Tests
{
    public class ImporterTests
    {
        /// <summary>
        /// In TestXml, basket is absent, greeting already has en "Hello", and onlyEnglish has no
        /// Danish text. The last name holds a quote, an apostrophe, an ampersand and angle brackets
        /// to test XML escaping. Empty cells are ones the importer is expected to ignore.
        /// </summary>
        private static readonly string[][] Translations = new string[][] {
            new string[] { "basket", "Basket", "Kurv", "" },
            new string[] { "greeting", "Hi", "", "" },
            new string[] { "onlyEnglish", "", "Kun engelsk", "" },
            new string[] { "Tom's \"tip\" & <b>", "Tip", "", "" }
        };

        /// <summary>
        /// Imports the rows (columns name, en, da and note) into the model and returns what the importer reported.
        /// </summary>
        private static string Import(LanguageVersioningModel model, bool runInTestMode, string[][] rows)
        {
            DataTable table = new DataTable();
            table.Columns.Add("name");
            table.Columns.Add("en");
            table.Columns.Add("da");
            table.Columns.Add("note");
            // Each string[] fills the columns in order, through the params object[] overload of
            // DataRowCollection.Add.
            foreach( string[] row in rows ) {
                table.Rows.Add(row);
            }

            Importer importer = new Importer();
            // A StringWriter lets the report be read back as one string once the import ends.
            importer.DebugWriter = new StringWriter();
            importer.RunInTestMode = runInTestMode;
            importer.DoImport(model, table);
            return importer.DebugWriter.ToString();
        }

        [Fact]
        public void DoImportAddsNewDefinitionsAndMergesTranslations()
        {
            LanguageVersioningModel model = new LanguageVersioningModel(TestXml.Model);

            string debug = Import(model, false, Translations);

            Assert.Equal("Kurv", model.TextDefinitions["basket"]["da"].Content);
            Assert.Equal("Hi", model.TextDefinitions["greeting"]["en"].Content);
            Assert.Equal("Kun engelsk", model.TextDefinitions["onlyEnglish"]["da"].Content);
            // Reloading from GetAsXml shows that the escaped name survives a save and load.
            Assert.Equal("Tip", new LanguageVersioningModel(model.GetAsXml()).TextDefinitions["Tom's \"tip\" & <b>"]["en"].Content);
            Assert.Contains("Adding: basket", debug);
            Assert.Contains("Updating: greeting", debug);
            Assert.Contains("+ da: Kun engelsk", debug);
        }

        [Fact]
        public void DoImportSkipsDummyRowEmptyCellsAndOtherColumns()
        {
            LanguageVersioningModel model = new LanguageVersioningModel(TestXml.Model);

            string debug = Import(model, false, new string[][] {
                new string[] { "dummy_do_not_translate_edit_or_delete", "x", "x", "" },
                new string[] { "greeting", "", "", "a note" }
            });

            Assert.False(model.TextDefinitions.ContainsKey("dummy_do_not_translate_edit_or_delete"));
            // Empty cells must not overwrite Hello or Hej. The note column must not become a text,
            // so the count stays at 2.
            Assert.Equal("Hello", model.TextDefinitions["greeting"]["en"].Content);
            Assert.Equal("Hej", model.TextDefinitions["greeting"]["da"].Content);
            Assert.Equal(2, model.TextDefinitions["greeting"].Texts.Count);
            // Neither the dummy row nor a row with only empty language cells writes anything to
            // the report.
            Assert.Equal("", debug);
        }

        [Fact]
        public void DoImportInTestModeReportsAndLeavesTheModelUnchanged()
        {
            LanguageVersioningModel model = new LanguageVersioningModel(TestXml.Model);
            string before = model.GetAsXml();

            string debug = Import(model, true, Translations);

            // Comparing the whole saved XML shows that test mode writes nothing into the model,
            // while the report still lists the changes.
            Assert.Equal(before, model.GetAsXml());
            Assert.Contains("Adding: basket", debug);
            Assert.Contains("- en: Hi", debug);
            Assert.Contains("+ da: Kun engelsk", debug);
        }
    }
}
