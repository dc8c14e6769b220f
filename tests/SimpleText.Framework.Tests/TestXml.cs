/*
 * Holds the one language-versioning document that every test class loads, with two languages and
 * five text definitions, each built to exercise a particular case.
 */
namespace SimpleText.Framework.Tests
{
    /// <summary>
    /// The language-versioning file that the tests load.
    /// </summary>
    internal static class TestXml
    {
        /// <summary>
        /// Doubled quotes are escapes for single quotes in the verbatim string. Greeting has every
        /// field. Terms holds markup characters and a line break for the encoding tests.
        /// OnlyEnglish lacks Danish, path has backslashes for JScript escaping, and empty has an
        /// empty Danish text.
        /// </summary>
        public const string Model = @"<?xml version=""1.0"" encoding=""utf-8"" ?>
<languageversioning projectName=""Shop &amp; Co"" masterLanguageShortName=""en"">
    <description>Texts of the shop</description>
    <languages>
        <language name=""English"" shortName=""en"" cultureName=""en-GB""><comment><![CDATA[master]]></comment></language>
        <language name=""Danish"" shortName=""da"" cultureName=""da-DK"" />
    </languages>
    <textDefinitions>
        <textDefinition name=""greeting"">
            <comment>Start page</comment>
            <translatorComment>Keep it short</translatorComment>
            <source>Index.aspx</source>
            <text language=""en"">Hello</text>
            <text language=""da"">Hej</text>
        </textDefinition>
        <textDefinition name=""terms"">
            <text language=""en""><![CDATA[Read the ""terms"" & <rules>
It's short]]></text>
        </textDefinition>
        <textDefinition name=""onlyEnglish"">
            <text language=""en"">Only English</text>
        </textDefinition>
        <textDefinition name=""path"">
            <text language=""en"">C:\new\</text>
        </textDefinition>
        <textDefinition name=""empty"">
            <text language=""da""></text>
        </textDefinition>
    </textDefinitions>
</languageversioning>";
    }
}
