/*
 * Loads the user's MCP button setup from an XML data file into a shared button content container.
 * ReadDataAndFill checks that the file exists, deserializes it against the MCP schema and keeps
 * the result. Fill then clears the container, sets its MCP type and adds one content entry per
 * button through SetTextContent or SetImageContent. The container passed to the constructor is
 * written by Fill and read back by GetCurrentBaseMcpType, and failures along the way are traced
 * and returned as false.
 */
using Siemens.VirtualCommisioning.Utilities;
using System.IO;
using System;
using Siemens.SAF.Libraries.Infrastructure.BTrace;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VMxIOMCPElementDataReader
    {
        #region M-ds

        /// <summary>
        /// mcp content data intf.. (relink)
        /// </summary>
        private IVMxIOMCPElementContainerAddButtonContent _mcpCustomElementContainer;

        /// <summary>
        /// mcp xml structure
        /// </summary>
        private siemensSinumerikOneType _mcpElemData = null;

        #endregion

        #region C-tor, D-tor

        /// <summary>
        /// The container is stored without a null check: Fill checks it before writing, but
        /// GetCurrentBaseMcpType dereferences it directly.
        /// </summary>
        public VMxIOMCPElementDataReader(IVMxIOMCPElementContainerAddButtonContent mcpCustomElementContainer)
        {
            _mcpCustomElementContainer = mcpCustomElementContainer;
        }

        #endregion

        #region Process functions

        /// <summary>
        /// Failures before Fill leave the container untouched, while failures inside Fill can leave
        /// it cleared or partly refilled.
        /// </summary>
        public bool ReadDataAndFill()
        {
            if (File.Exists(VMxIOMCPPathHelper.GetLocalUserMCPViewletDataFilePath()) == false)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "expected file does not exists: {0}", VMxIOMCPPathHelper.GetLocalUserMCPViewletDataFilePath());
                return false;
            }

            // Each call to the path helper rebuilds the path from the user data folder and the
            // entry program's name.
            VCXmlFileDataSerializer<siemensSinumerikOneType> serializer = new VCXmlFileDataSerializer<siemensSinumerikOneType>(VMxIOMCPPathHelper.GetLocalUserMCPViewletDataFilePath(), VMxIOMCPDefinitions.McpXSDFileName, this.GetType());
            if (serializer.ReadData() == false)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "can't read mcp element datat xml");
                return false;
            }

            // This is kept in a field for Fill to read, and a later successful read replaces it.
            _mcpElemData = serializer.SerializationObj;

            if (Fill() == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The result is the type set by the last Fill that matched a type. Before that, it is
        /// whatever the container holds, which is Milling for VMxIOMCPButtonsCustomContent.
        /// </summary>
        public VMxIOMCPTypesEnum GetCurrentBaseMcpType()
        {
            return _mcpCustomElementContainer.MCPType;
        }
        #endregion

        #region helper functions

        private bool Fill()
        {
            if (_mcpElemData?.CustomerMCP?.Buttons == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "can't access mcpData -> null referece");
                return false;
            }

            if(_mcpCustomElementContainer == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "can't access mcpElementContainer -> null referece");
                return false;
            }

            // The container is cleared before the type check, so an invalid MCP type or content
            // type leaves it empty or partly filled, never holding the previous data.
            _mcpCustomElementContainer.ClearAllButtonContentData();

            // Types are matched by member name, not by value; for example, an XML value named
            // Turning sets VMxIOMCPTypesEnum.Turning.
            if (_mcpElemData.CustomerMCP.MCPType.ToString() == VMxIOMCPTypesEnum.Milling.ToString())
            {
                _mcpCustomElementContainer.MCPType = VMxIOMCPTypesEnum.Milling;
            }
            else if(_mcpElemData.CustomerMCP.MCPType.ToString() == VMxIOMCPTypesEnum.Turning.ToString())
            {
                _mcpCustomElementContainer.MCPType = VMxIOMCPTypesEnum.Turning;
            }
            else if (_mcpElemData.CustomerMCP.MCPType.ToString() == VMxIOMCPTypesEnum.MPP483.ToString())
            {
                _mcpCustomElementContainer.MCPType = VMxIOMCPTypesEnum.MPP483;
            }
            else
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "invalid mcp type!");
                return false;
            }

            // A button whose text or image can't be set is only traced and skipped. An unknown
            // content type ends the loop and fails Fill, and buttons added before it stay in the
            // container.
            foreach (var elem in _mcpElemData.CustomerMCP.Buttons)
            {
                if (elem.ContentType.ToString() == VMxIOMCPContentTypesEnum.Text.ToString())
                {
                    if(SetTextContent(elem) == false)
                    {
                        VCTracer.Trace(SLBTraceLevelProvider.Err(), "error set button text content!");
                    }
                }
                else if(elem.ContentType.ToString() == VMxIOMCPContentTypesEnum.Image.ToString())
                {
                    if(SetImageContent(elem) == false)
                    {
                        VCTracer.Trace(SLBTraceLevelProvider.Err(), "error set button image content!");
                    }
                }
                else
                {
                    VCTracer.Trace(SLBTraceLevelProvider.Err(), "invalid button content type!");
                    return false;
                }

            }
            

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="buttonData"></param>
        /// <returns>true -> content added</returns>
        private bool SetTextContent(ButtonType buttonData)
        {
            if (buttonData == null)
            {
                return false;
            }

            VMxIOMCPElementIdentityEnum elIdent;
            try
            {
                // Enum.TryParse matches member names case-sensitively. A numeric string also
                // parses, to the enum value with that number even if no member has it.
                if (Enum.TryParse(buttonData.Identity, out elIdent) == false)
                {
                    VCTracer.Trace(SLBTraceLevelProvider.Err(), "error parsing mcp identity!");
                    return false;
                }
            }
            catch (ArgumentException exc)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "error parsing mcp identity enum: {0}!", exc.ToString());
                return false;
            }

            // A Text button must carry its text as a string in Item; any other payload is
            // rejected.
            if (buttonData?.Item == null || !(buttonData.Item is string))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "error get text!");
                return false;
            }
                

            VMxIOMCPButtonContentData newButtonContentData = new VMxIOMCPButtonContentData();
            newButtonContentData.ContentType = VMxIOMCPContentTypesEnum.Text;
            // TextFontSize and TextColor stay at 0 and null, which the content data treats as not
            // set.
            newButtonContentData.TextContent = buttonData.Item as string;

            // With VMxIOMCPButtonsCustomContent, a later button with the same identity replaces
            // this entry.
            _mcpCustomElementContainer.AddButtonContentData(elIdent, newButtonContentData);

            return true;
        }

        private bool SetImageContent(ButtonType buttonData)
        {
            if (buttonData == null)
            {
                return false;
            }

            VMxIOMCPElementIdentityEnum elIdent;
            try
            {
                if (Enum.TryParse(buttonData.Identity, out elIdent) == false)
                {
                    VCTracer.Trace(SLBTraceLevelProvider.Err(), "error parsing mcp identity!");
                    return false;
                }
            }
            catch (ArgumentException exc)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "error parsing mcp identity enum: {0}!", exc.ToString());
                return false;
            }

            // Only a byte array is accepted, and it is stored as read, without being decoded here.
            if (buttonData?.Item == null || !(buttonData.Item is byte[]))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "error get image!");
                return false;
            }




            VMxIOMCPButtonContentData newButtonContentData = new VMxIOMCPButtonContentData()
            {
                ContentType = VMxIOMCPContentTypesEnum.Image,
                ImageContentBin = buttonData.Item as byte[]
            };

            _mcpCustomElementContainer.AddButtonContentData(elIdent, newButtonContentData);

            return true;

        }
        #endregion
    }
}
