/*
 * Exercises TextEngine on TestXml.Model. The tests check plain lookup per language, HTML encoding
 * in GetWeb, backslash escaping in GetJscript, the three missing-text behaviours, and the
 * exception when no language has been set.
 */
using System;
using Xunit;

namespace SimpleText.Framework.Tests
{
    public class TextEngineTests
    {
        private static TextEngine NewEngine(string languageShortname)
        {
            TextEngine textEngine = new TextEngine(TestXml.Model);
            textEngine.SetLanguageByShortname(languageShortname);
            return textEngine;
        }

        [Fact]
        public void GetReturnsTheTextInTheChosenLanguage()
        {
            Assert.Equal("Hej", NewEngine("da").Get("greeting"));
            Assert.Equal("Hello", NewEngine("en").Get("greeting"));
        }

        [Fact]
        public void GetWebEncodesHtmlAndNewlines()
        {
            // Quote, ampersand, brackets and apostrophe become entities, and the line break
            // becomes <br />.
            Assert.Equal("Read the &quot;terms&quot; &amp; &lt;rules&gt;<br />It&#39;s short", NewEngine("en").GetWeb("terms"));
        }

        [Fact]
        public void GetJscriptEscapesBackslashesQuotesApostrophesAndNewlines()
        {
            // The C# literal expects a backslash before each quote and apostrophe and the two
            // characters \n for the line break, with & and < left unchanged.
            Assert.Equal("Read the \\\"terms\\\" & <rules>\\nIt\\'s short", NewEngine("en").GetJscript("terms"));
            Assert.Equal("C:\\\\new\\\\", NewEngine("en").GetJscript("path"));
        }

        [Fact]
        public void MissingDefinitionMissingTextAndEmptyTextFollowMissingTextBehaviour()
        {
            TextEngine textEngine = NewEngine("da");
            // The names cover a missing definition, a definition with no Danish text and an empty
            // Danish text, all expected to act alike.
            foreach( string name in new string[] { "noSuchName", "onlyEnglish", "empty" } ) {
                // A fresh engine is needed here because textEngine is left on Abort after the
                // first pass.
                Assert.Equal("#"+name+"_da#", NewEngine("da").Get(name));
                textEngine.MissingTextBehaviour = MissingTextBehaviours.Ignore;
                Assert.Equal("", textEngine.Get(name));
                textEngine.MissingTextBehaviour = MissingTextBehaviours.Abort;
                Assert.Throws<ApplicationException>(() => textEngine.Get(name));
            }
        }

        [Fact]
        public void GetBeforeALanguageIsSetThrows()
        {
            // SetLanguageByShortname is never called here.
            Assert.Throws<ApplicationException>(() => new TextEngine(TestXml.Model).Get("greeting"));
        }
    }
}
