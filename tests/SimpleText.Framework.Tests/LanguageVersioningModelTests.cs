/*
 * Loads TestXml.Model into a LanguageVersioningModel and checks the project attributes, the
 * languages in file order and the fields of each definition. It then saves with GetAsXml, reloads,
 * and compares the two models piece by piece.
 */
using System.Xml;
using Xunit;

namespace SimpleText.Framework.Tests
{
    public class LanguageVersioningModelTests
    {
        [Fact]
        public void LoadsProjectLanguagesAndTextDefinitions()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(TestXml.Model);
            // This is the XmlDocument constructor; the other test uses the overload that takes an
            // XML string.
            LanguageVersioningModel model = new LanguageVersioningModel(xmlDoc);

            // The file holds "Shop &amp; Co", so the entity must come back decoded.
            Assert.Equal("Shop & Co", model.ProjectName);
            Assert.Equal("en", model.MasterLanguageShortName);
            Assert.Equal("Texts of the shop", model.Description);
            Assert.Equal(2, model.Languages.Count);
            Assert.Equal("English", model.Languages[0].Name);
            Assert.Equal("en-GB", model.Languages[0].CultureName);
            Assert.Equal("master", model.Languages[0].Comment);
            Assert.Equal("da", model.Languages[1].ShortName);

            TextDefinition greeting = model.TextDefinitions["greeting"];
            Assert.Equal("Start page", greeting.Comment);
            Assert.Equal("Keep it short", greeting.TranslatorComment);
            Assert.Equal("Index.aspx", greeting.Source);
            Assert.Equal("Hej", greeting["da"].Content);
            // A language with no text element gives null from the indexer, not an empty text.
            Assert.Null(model.TextDefinitions["onlyEnglish"]["da"]);
        }

        [Fact]
        public void SavedXmlLoadsAsTheSameModel()
        {
            LanguageVersioningModel model = new LanguageVersioningModel(TestXml.Model);
            LanguageVersioningModel reloaded = new LanguageVersioningModel(model.GetAsXml());

            Assert.Equal(model.ProjectName, reloaded.ProjectName);
            Assert.Equal(model.MasterLanguageShortName, reloaded.MasterLanguageShortName);
            Assert.Equal(model.Description, reloaded.Description);
            Assert.Equal(model.Languages.Count, reloaded.Languages.Count);
            for( int i = 0; i < model.Languages.Count; i++ ) {
                Assert.Equal(model.Languages[i].GetAsXml(), reloaded.Languages[i].GetAsXml());
            }
            Assert.Equal("master", reloaded.Languages[0].Comment);
            // Assert.Equal compares the key sequences in order, so the reload must keep the
            // definitions in the same order.
            Assert.Equal(model.TextDefinitions.Keys, reloaded.TextDefinitions.Keys);
            foreach( TextDefinition textDefinition in model.TextDefinitions.Values ) {
                Assert.Equal(textDefinition.GetAsXml(), reloaded.TextDefinitions[textDefinition.Name].GetAsXml());
            }
            // The CDATA content keeps its quotes, ampersand, brackets and line break through the
            // save. XML parsing normalizes the line break to \n.
            Assert.Equal("Read the \"terms\" & <rules>\nIt's short", reloaded.TextDefinitions["terms"]["en"].Content);
        }
    }
}
