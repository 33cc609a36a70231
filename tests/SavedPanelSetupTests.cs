/*
 * Writes a saved panel setup file into a temporary user-data folder and checks what the component
 * and the data reader take from it. The constructor points LOCALAPPDATA at a new folder before the
 * path helper builds the data paths. Dispose restores the old value and removes the folder.
 */
using System;
using System.IO;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;
using Xunit;

namespace VMxIOMCPViewlet.Tests
{
    /// <summary>
    /// Each test writes VMxMCPData.xml into a user-data folder of its own, named by LOCALAPPDATA.
    /// </summary>
    public sealed class SavedPanelSetupTests : IDisposable
    {
        private readonly string _userDataDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Kept so Dispose can restore it; if it was unset, setting null removes the variable
        /// again.
        /// </summary>
        private readonly string _previousUserDataDir = Environment.GetEnvironmentVariable("LOCALAPPDATA");

        public SavedPanelSetupTests()
        {
            Environment.SetEnvironmentVariable("LOCALAPPDATA", _userDataDir);
            // The data folder must exist first, since File.WriteAllText does not create
            // directories.
            Directory.CreateDirectory(VMxIOMCPPathHelper.GetLocalUserMCPViewletDataDirPath());
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LOCALAPPDATA", _previousUserDataDir);
            Directory.Delete(_userDataDir, true);
        }

        private static void WriteSetup(string mcpType, string buttons)
        {
            // Both parts are pasted in as raw XML, so callers must pass well-formed fragments.
            File.WriteAllText(VMxIOMCPPathHelper.GetLocalUserMCPViewletDataFilePath(),
                "<siemensSinumerikOne xmlns=\"http://www.siemens.com/VMxMCPData.xsd\"><CustomerMCP>"
                + "<MCPType>" + mcpType + "</MCPType><Buttons>" + buttons + "</Buttons></CustomerMCP></siemensSinumerikOne>");
        }

        [Fact]
        public void SavedSetupPicksThePanelAndHoldsKeyContentPerIdentity()
        {
            WriteSetup("MPP483",
                "<Button><Identity>Button_S1</Identity><ContentType>Text</ContentType><Text>Coolant</Text></Button>"
                + "<Button><Identity>Button_R1</Identity><ContentType>Image</ContentType><Image>AQID</Image></Button>"
                + "<Button><Identity>Button_Nowhere</Identity><ContentType>Text</ContentType><Text>Lost</Text></Button>");

            var component = new VMxIOMCPViewletComponent(new VMxIOOAStation());
            // The component picks its elements from the saved panel type: this panel has Button_S1
            // but no KeySwitch.
            Assert.True(component.ElementContainer.McpInputElementContainer.ContainsKey(VMxIOMCPElementIdentityEnum.Button_S1));
            Assert.False(component.ElementContainer.McpInputElementContainer.ContainsKey(VMxIOMCPElementIdentityEnum.KeySwitch));

            var content = new VMxIOMCPButtonsCustomContent();
            // ReadDataAndFill returns true on a valid file and fills in the panel type and each
            // known key's text or image content.
            Assert.True(new VMxIOMCPElementDataReader(content).ReadDataAndFill());
            Assert.Equal(VMxIOMCPTypesEnum.MPP483, content.MCPType);
            Assert.Equal("Coolant", content.GetButtonContentData(VMxIOMCPElementIdentityEnum.Button_S1).TextContent);
            Assert.Equal(new byte[] { 1, 2, 3 }, content.GetButtonContentData(VMxIOMCPElementIdentityEnum.Button_R1).ImageContentBin);
            // The key with an unknown identity is skipped.
            Assert.Equal(2, content.CustomerMCPButtonContentDictionary.Count);
        }

        [Fact]
        public void SetupThatBreaksTheSchemaIsNotRead()
        {
            // The serializer alone would take this key without its content type; the schema does not.
            WriteSetup("MPP483", "<Button><Identity>Button_S1</Identity><Text>Coolant</Text></Button>");

            var content = new VMxIOMCPButtonsCustomContent();

            // The invalid file makes the reader return false and leaves the content at its
            // defaults: panel type Milling and no content for Button_S1.
            Assert.False(new VMxIOMCPElementDataReader(content).ReadDataAndFill());
            Assert.Equal(VMxIOMCPTypesEnum.Milling, content.MCPType);
            Assert.False(content.HasButtonOtherContent(VMxIOMCPElementIdentityEnum.Button_S1));
        }
    }
}
