/*
 * Reads a textDefinitionGroup from an XML string and checks its fields and its lookup of
 * definitions by name, which gives null for an unknown name. It then writes the group back with
 * GetAsXml and rereads it to show nothing is lost.
 */
using System.Xml;
using Xunit;

namespace SimpleText.Framework.Tests
{
    public class TextDefinitionGroupTests
    {
        private static TextDefinitionGroup Read(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            TextDefinitionGroup group = new TextDefinitionGroup();
            // The group is filled only through InitWithXml after the parameterless constructor,
            // using the parsed root element.
            group.InitWithXml(xmlDoc.DocumentElement);
            return group;
        }

        [Fact]
        public void ReadsLooksUpAndWritesBackAGroup()
        {
            TextDefinitionGroup group = Read(@"<textDefinitionGroup name=""check &amp; pay"">
                <comment>Checkout pages</comment>
                <translatorComment>Formal</translatorComment>
                <source>Checkout.aspx</source>
                <textDefinitions>
                    <textDefinition name=""pay""><text language=""en"">Pay</text><text language=""da"">Betal</text></textDefinition>
                    <textDefinition name=""cancel""><text language=""en"">Cancel</text></textDefinition>
                </textDefinitions>
            </textDefinitionGroup>");

            // The attribute value "check &amp; pay" must come back decoded.
            Assert.Equal("check & pay", group.Name);
            Assert.Equal("Formal", group.TranslatorComment);
            Assert.Equal("Betal", group["pay"]["da"].Content);
            Assert.Null(group["absent"]);

            TextDefinitionGroup reread = Read(group.GetAsXml());
            // The written XML is compared with the reread group's own output, not with the
            // indented hand-written input.
            Assert.Equal(group.GetAsXml(), reread.GetAsXml());
            Assert.Equal("Checkout pages", reread.Comment);
            Assert.Equal("Checkout.aspx", reread.Source);
            Assert.Equal(2, reread.TextDefinitions.Count);
            Assert.Equal("Cancel", reread["cancel"]["en"].Content);
        }
    }
}
