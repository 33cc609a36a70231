/*
 * Builds and hands out lookup tables that map control-panel element identities to element objects
 * bound to one station, with one pair of tables per panel layout. The constructor keeps the custom
 * data whose MCPType is read later. Init stores the station and then fills all four tables: an
 * input table and an LED table for the shared milling/turning layout, and the same pair for the
 * MPP483 layout. The two public getters pick, on each read, the table that matches the current
 * MCPType, and return null when the custom data is missing, the type is not handled, or Init has
 * not yet filled the tables; callers must therefore call Init with a non-null station before
 * relying on either getter.
 */
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using System.Collections.Generic;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Keeps the references of all VMxIOMCPElements
    /// </summary>
    public class VMxIOMCPElementContainer : IVMxIOMCPElementContainer
    {
        /// <summary>
        /// Input table used for both Milling and Turning panels. It stays null until the
        /// milling/turning builder runs with a station set, so the input getter returns null before
        /// Init.
        /// </summary>
        private Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPInputElement> _mcpInputElementContainerMillingTurning = null;
        /// <summary>
        /// LED table for the Milling and Turning layout. It is built right after the input table
        /// and replaced by a new dictionary each time the builder runs again.
        /// </summary>
        private Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPLedElement> _mcpOutputElementContainerMillingTurning = null;
        /// <summary>
        /// Input table for the MPP483 layout. It holds a different and smaller key set than the
        /// milling/turning table, so a key found in one table may be absent from the other.
        /// </summary>
        private Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPInputElement> _mcpInputElementContainerMPP483 = null;
        /// <summary>
        /// LED table for the MPP483 layout, null until the MPP483 builder has run with a station
        /// set.
        /// </summary>
        private Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPLedElement> _mcpOutputElementContainerMPP483 = null;
        /// <summary>
        /// Station passed to every element constructor. Only Init sets it, and each builder refuses
        /// to build while it is null.
        /// </summary>
        private Siemens.VirtualCommisioning.Utilities.Interfaces.IVMxIOOAStation _oaStation = null;
        /// <summary>
        /// Source of MCPType. It is held by reference and consulted on every getter call, never
        /// cached, so the getters follow whatever this object reports at the moment of the read.
        /// </summary>
        private IVMxIOMCPMCPCustomDataType _mcpCustomData = null;
        private VMxIOMCPButtonsCustomContent _buttonCustomContent = new VMxIOMCPButtonsCustomContent();

        #region public methods

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="mcpCustomData"></param>
        public VMxIOMCPElementContainer(IVMxIOMCPMCPCustomDataType mcpCustomData)
        {
            // No null check here: a null value is accepted and only shows up later, as a traced
            // error and a null result from either getter.
            _mcpCustomData = mcpCustomData;
        }

        /// <summary>
        /// Initalization of the MCP elements containers with input and output.
        /// </summary>
        /// <param name="oaStation"></param>
        /// <returns>init ok?</returns>
        public bool Init(Siemens.VirtualCommisioning.Utilities.Interfaces.IVMxIOOAStation oaStation)
        {
            // A null station fails at once and leaves _oaStation and any previously built tables
            // untouched, so calling Init again with null does not undo an earlier successful
            // setup.
            if (oaStation == null)
            {
                return false;
            }

            // Must be stored before the builders run, because each of them reads _oaStation and
            // returns false without building anything while it is null.
            _oaStation = oaStation;

            // Both layouts are always built, whatever MCPType says, so the getters can switch
            // between them later without another Init. Calling Init again creates fresh
            // dictionaries and element objects, and dictionaries handed out earlier keep pointing
            // at the old ones.
            bool mcpMillingTurningInitOk = CreateMCPMillingTurning_mcpElementContainer();
            bool mcpMPP483InitOk = CreateMCPMPP483_mcpElementContainer();
            // Both builders have already run, so & and && behave the same here. The builders fail
            // only on a null station, which the guard above rules out, so for any non-null
            // oaStation this returns true unless an element constructor throws. Example: true &
            // true gives true, while false & true would give false.
            return mcpMillingTurningInitOk & mcpMPP483InitOk;
        }

        #endregion

        #region IVMxIOMCPElementContainer implementation

        /// <summary>
        /// Gets the container of the input elements, if existing 
        /// </summary>
        public Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPInputElement> McpInputElementContainer
        {
            get
            {
                // Checked first so that a missing custom-data object yields a traced error and
                // null instead of a NullReferenceException when MCPType is read.
                if (_mcpCustomData == null)
                {
                    VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access custom mcp data!");
                    return null;
                }

                // The type is looked up on every read, so a caller that stores the returned
                // dictionary keeps that table even if MCPType changes afterwards.
                switch (_mcpCustomData.MCPType)
                {
                    case VMxIOMCPTypesEnum.Milling:
                    // Turning shares the MillingTurning tables: both panel types use one layout.
                    case VMxIOMCPTypesEnum.Turning:
                        {
                            // Null if Init has not run yet, since the field starts null and only
                            // the milling/turning builder assigns it.
                            return _mcpInputElementContainerMillingTurning;
                        }
                    case VMxIOMCPTypesEnum.MPP483:
                        {
                            // Null before Init, as with the milling/turning case.
                            return _mcpInputElementContainerMPP483;
                        }
                    // Any MCPType other than Milling, Turning or MPP483 lands here. A new panel
                    // type needs a case in both getters and its own tables, otherwise callers
                    // receive null plus an error trace.
                    default:
                        {
                            VCTracer.Trace(SLBTraceLevelProvider.Err(), "error -> invalid MCP type!");
                            return null;
                        }
                }
            }
        }

        /// <summary>
        /// Gets the container of the output elements, if existing 
        /// </summary>
        public Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPLedElement> McpOutputElementContainer
        {
            get
            {
                // Same guard as the input getter, so both getters fail the same way when the
                // custom data is absent.
                if (_mcpCustomData == null)
                {
                    VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access custom mcp data!");
                    return null;
                }

                // Mirrors the input getter's switch, so for a given MCPType the input table and
                // the LED table belong to the same layout.
                switch (_mcpCustomData.MCPType)
                {
                    case VMxIOMCPTypesEnum.Milling:
                    // Turning shares the MillingTurning LED table, matching the input getter.
                    case VMxIOMCPTypesEnum.Turning:
                        {
                            // Shared by Milling and Turning, and null until the milling/turning
                            // builder has run.
                            return _mcpOutputElementContainerMillingTurning;
                        }
                    case VMxIOMCPTypesEnum.MPP483:
                        {
                            return _mcpOutputElementContainerMPP483;
                        }
                    // Unhandled types trace an error and give null, matching the input getter, so
                    // callers must check for null before indexing.
                    default:
                        {
                            VCTracer.Trace(SLBTraceLevelProvider.Err(), "error -> invalid MCP type!");
                            return null;
                        }
                }
            }
        }

        #endregion

        #region MCP  MillingTurning

        /// <summary>
        /// Creates the elements of input and output container for this mcp type.
        /// Create the data with order to QAS (do not change!!!)
        /// </summary>
        /// <returns>init ok?</returns>
        public bool CreateMCPMillingTurning_mcpElementContainer()
        {
            // Input first, then output. Both run regardless of the first result because they are
            // separate statements, and each replaces its field with a newly built dictionary.
            bool firstInit = CreateMCPMillingTurning_mcpInputElementContainer();
            bool secondInit = CreateMCPMillingTurning_mcpOutputElementContainer();
            // Returns true only when both builders succeed. If this is called directly before Init
            // has set a station, both builders return false and the existing fields are left as
            // they were.
            return firstInit & secondInit;
        }

        /// <summary>
        /// Creates the elements of input container for this mcp type.
        /// Create the data with order to QAS (do not change!!!)
        /// </summary>
        /// <returns>init ok?</returns>
        private bool CreateMCPMillingTurning_mcpInputElementContainer()
        {
            // Without a station no element can be created, so the previous table, possibly null,
            // is kept and false is returned.
            if (_oaStation == null)
            {
                return false;
            }

            // The collection initializer calls Add for each entry, so a repeated identity throws
            // ArgumentException. The field is assigned only after the whole initializer completes,
            // so a throw leaves it unchanged. The third button argument is true only for
            // Emergency, CycleStop, SpindleStop and FeedStop. Override_Feed masks 0b00011111 under
            // first value 3 and Override_Spindle masks 0b11110000 under first value 0. The entries
            // sharing those first values use second values 5, 6 (key switch) and 7, and 0 to 3,
            // which, read as bit numbers, lie outside each mask.
            _mcpInputElementContainerMillingTurning = new Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPInputElement>
            {
                {VMxIOMCPElementIdentityEnum.Button_BA_Jog,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(0, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_BA_Auto,       new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(0, 0), false) },
                {VMxIOMCPElementIdentityEnum.Button_Emergency,     new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 0), true) },
                {VMxIOMCPElementIdentityEnum.Button_Repos,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_RefPoint,      new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 6), false) },
                {VMxIOMCPElementIdentityEnum.Button_Teach,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(0, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_Var,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_Inc1,          new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 0), false) },
                {VMxIOMCPElementIdentityEnum.Button_BA_Mda,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(0, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_Inc10,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_Inc100,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_Inc1000,       new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_Inc10000,      new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 4), false) },
                {VMxIOMCPElementIdentityEnum.Button_Reset,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(3, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_SingleBlock,   new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(3, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_CycleStart,    new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(2, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_CycleStop,     new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(2, 0), true) },
                {VMxIOMCPElementIdentityEnum.Button_User1,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(7, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_User2,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(7, 6), false) },
                {VMxIOMCPElementIdentityEnum.Button_User3,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(7, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_User4,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(7, 4), false) },
                {VMxIOMCPElementIdentityEnum.Button_User5,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(7, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_User6,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(7, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_User7,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(7, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_User8,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(7, 0), false) },
                {VMxIOMCPElementIdentityEnum.Button_User9,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(6, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_User10,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(6, 6), false) },
                {VMxIOMCPElementIdentityEnum.Button_User11,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(6, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_User12,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(6, 4), false) },
                {VMxIOMCPElementIdentityEnum.Button_User13,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(6, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_User14,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(6, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_User15,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(6, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_R1,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(4, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_R2,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(5, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_R3,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(5, 6), false) },
                {VMxIOMCPElementIdentityEnum.Button_R4,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(4, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_R5,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(5, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_R6,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(5, 0), false) },
                {VMxIOMCPElementIdentityEnum.Button_R7,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(4, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_R8,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(5, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_R9,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(5, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_R10,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(4, 0), false) },
                {VMxIOMCPElementIdentityEnum.Button_R11,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(5, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_R12,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(5, 4), false) },
                {VMxIOMCPElementIdentityEnum.Button_R13,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(4, 6), false) },
                {VMxIOMCPElementIdentityEnum.Button_R14,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(4, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_R15,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(4, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_SpindleStop,   new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(2, 4), true) },
                {VMxIOMCPElementIdentityEnum.Button_SpindleStart,  new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(2, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_FeedStop,      new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(2, 2), true) },
                {VMxIOMCPElementIdentityEnum.Button_FeedStart,     new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(2, 3), false) },
                {VMxIOMCPElementIdentityEnum.Override_Feed,        new VMxIOMCPRotarySwitchElement(_oaStation, new VMxIOMCPRotarySwitchAddress(3, 0b00011111)) },
                {VMxIOMCPElementIdentityEnum.Override_Spindle,     new VMxIOMCPRotarySwitchElement(_oaStation, new VMxIOMCPRotarySwitchAddress(0, 0b11110000)) }
            };

            // The key switch reads four separate addresses, passed together in this array.
            // Reordering the entries changes which address the element receives at each array
            // position.
            var keyswitchContainer = new VMxIOMCPAddress[]
            {
                new VMxIOMCPAddress(2, 7),
                new VMxIOMCPAddress(3, 6),
                new VMxIOMCPAddress(2, 6),
                new VMxIOMCPAddress(4, 4)
            };
            // Added with Add after the initializer, so it would throw ArgumentException if
            // KeySwitch were also listed above. The MPP483 input table has no KeySwitch entry, so
            // indexing KeySwitch on the table returned for an MPP483 panel throws
            // KeyNotFoundException unless the caller checks with ContainsKey or TryGetValue first.
            _mcpInputElementContainerMillingTurning.Add(VMxIOMCPElementIdentityEnum.KeySwitch, new VMxIOMCPKeySwitchElement(_oaStation, keyswitchContainer));

            // Reached once every element has been constructed. No address is validated here, so
            // true means the table was built, not that its addresses were checked.
            return true;
        }

        /// <summary>
        /// Creates the elements of output container for this mcp type.
        /// Create the data with order to QAS (do not change!!!)
        /// </summary>
        /// <returns>init ok?</returns>
        private bool CreateMCPMillingTurning_mcpOutputElementContainer()
        {
            // Same station guard as the input builder, repeated because each builder reads
            // _oaStation on its own.
            if (_oaStation == null)
            {
                return false;
            }

            // Each LED takes only the station and an address pair, with no flag or mask. LED
            // coordinates are laid out independently of button coordinates: Button_Reset uses (3,
            // 7) while Led_Reset uses (6, 1). A button and its LED therefore cannot be paired by
            // address, only by identity name.
            _mcpOutputElementContainerMillingTurning = new Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPLedElement>
            {
                {VMxIOMCPElementIdentityEnum.Led_BA_Jog,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_BA_Auto,       new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_Emergency,     new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(19, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_Repos,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_RefPoint,      new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_BA_Teach,      new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_Var,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_Inc1,          new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_BA_Mda,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_Inc10,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_Inc100,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_Inc1000,       new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_Inc10000,      new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_Reset,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_SingleBlock,   new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(2, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_CycleStart,    new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_CycleStop,     new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_User1,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_User2,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_User3,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_User4,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_User5,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_User6,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_User7,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_User8,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_User9,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_User10,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_User11,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_User12,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_User13,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_User14,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_User15,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_R1,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(2, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_R2,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_R3,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_R4,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(2, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_R5,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_R6,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_R7,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(2, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_R8,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_R9,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_R10,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(2, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_R11,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_R12,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_R13,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(2, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_R14,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_R15,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_SpindleStop,   new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(2, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_SpindleStart,  new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(2, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_FeedStop,      new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_FeedStart,     new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 7)) }
            };

            // Returns true once the table is assigned; as with the input builder, false is
            // possible only through the station guard.
            return true;
        }

        #endregion

        #region MCP cmd 483

        /// <summary>
        /// Creates the elements of input and output container for this mcp type.
        /// Create the data with order to QAS (do not change!!!)
        /// </summary>
        /// <returns>init ok?</returns>
        public bool CreateMCPMPP483_mcpElementContainer()
        {
            // Built independently of the milling/turning tables and without reading MCPType, so
            // both layouts exist after Init even when the panel uses only one of them.
            bool firstInit = CreateMCPMPP483_mcpInputElementContainer();
            bool secondInit = CreateMCPMPP483_mcpOutputElementContainer();
            // Same & combination as the other layout: true only if both MPP483 tables were built.
            return firstInit & secondInit;
        }

        /// <summary>
        /// Creates the elements of input container for this mcp type.
        /// Create the data with order to QAS (do not change!!!)
        /// </summary>
        /// <returns>init ok?</returns>
        private bool CreateMCPMPP483_mcpInputElementContainer()
        {
            // Station guard; returning false leaves the previous MPP483 input table in place.
            if (_oaStation == null)
            {
                return false;
            }

            // Holds a subset of the milling/turning keys plus the numbered Button_x_y and Button_S
            // keys. It has no Inc, user or spindle buttons, no Override_Spindle and no key switch,
            // and S5 and S6 are not listed. Most buttons run in sequence through first values 8 to
            // 10 with second values 0 to 7, while Reset, Emergency and the S buttons use first
            // values 0, 1 and 3. The third argument is true only for CycleStop, FeedStop and
            // Emergency.
            _mcpInputElementContainerMPP483 = new Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPInputElement>
            {
                {VMxIOMCPElementIdentityEnum.Button_1_1,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(8, 0), false) },
                {VMxIOMCPElementIdentityEnum.Button_BA_Auto,       new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(8, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_SingleBlock,   new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(8, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_CycleStop,     new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(8, 3), true) },
                {VMxIOMCPElementIdentityEnum.Button_CycleStart,    new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(8, 4), false) },
                {VMxIOMCPElementIdentityEnum.Button_2_1,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(8, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_BA_Mda,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(8, 6), false) },
                {VMxIOMCPElementIdentityEnum.Button_2_3,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(8, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_FeedStop,      new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 0), true) },
                {VMxIOMCPElementIdentityEnum.Button_FeedStart,     new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_3_1,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_BA_Jog,        new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_R1,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 4), false) },
                {VMxIOMCPElementIdentityEnum.Button_R2,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_R3,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 6), false) },
                {VMxIOMCPElementIdentityEnum.Button_4_1,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(9, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_RefPoint,      new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(10, 0), false) },
                {VMxIOMCPElementIdentityEnum.Button_R4,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(10, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_R5,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(10, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_R6,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(10, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_Reset,         new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(0, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_Var,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(10, 4), false) },
                {VMxIOMCPElementIdentityEnum.Button_R13,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(10, 5), false) },
                {VMxIOMCPElementIdentityEnum.Button_R14,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(10, 6), false) },
                {VMxIOMCPElementIdentityEnum.Button_R15,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(10, 7), false) },
                {VMxIOMCPElementIdentityEnum.Button_Emergency,     new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(3, 5), true) },
                {VMxIOMCPElementIdentityEnum.Button_S1,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 0), false) },
                {VMxIOMCPElementIdentityEnum.Button_S2,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_S3,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_S4,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(1, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_S7,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(3, 1), false) },
                {VMxIOMCPElementIdentityEnum.Button_S8,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(3, 2), false) },
                {VMxIOMCPElementIdentityEnum.Button_S9,            new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(3, 3), false) },
                {VMxIOMCPElementIdentityEnum.Button_S10,           new VMxIOMCPButtonElement(_oaStation, new VMxIOMCPAddress(3, 4), false) },
                {VMxIOMCPElementIdentityEnum.Override_Feed,        new VMxIOMCPRotarySwitchElement(_oaStation, new VMxIOMCPRotarySwitchAddress(12, 0b00011111)) }
            };

            // Returns true after assignment. The feed override above reads first value 12 with the
            // same 0b00011111 mask as the milling/turning feed override, and no button in this
            // table uses first value 12.
            return true;
        }

        /// <summary>
        /// Creates the elements of output container for this mcp type.
        /// Create the data with order to QAS (do not change!!!)
        /// </summary>
        /// <returns>init ok?</returns>
        private bool CreateMCPMPP483_mcpOutputElementContainer()
        {
            // Same station guard as the MPP483 input builder; returning false leaves the previous
            // LED table in place.
            if (_oaStation == null)
            {
                return false;
            }

            // The LED addresses run in sequence from (4, 0) to (7, 0), in the same identity order
            // as the buttons above. Emergency follows at (3, 2), and the HS LEDs sit under first
            // values 0 and 1. Under first value 0, second values 4 and 5 are not used here because
            // HS5 and HS6 are not listed. The trailing comma after the last entry is legal in a C#
            // collection initializer.
            _mcpOutputElementContainerMPP483 = new Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPLedElement>
            {
                {VMxIOMCPElementIdentityEnum.Led_1_1,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_BA_Auto,       new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_SingleBlock,   new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_CycleStop,     new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_CycleStart,    new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_2_1,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_BA_Mda,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_2_3,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(4, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_FeedStop,      new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_FeedStart,     new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_3_1,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_BA_Jog,        new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_R1,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_R2,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_R3,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_4_1,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(5, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_RefPoint,      new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_R4,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_R5,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_R6,            new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_Reset,         new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 4)) },
                {VMxIOMCPElementIdentityEnum.Led_Var,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 5)) },
                {VMxIOMCPElementIdentityEnum.Led_R13,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_R14,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(6, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_R15,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(7, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_Emergency,     new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(3, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_HS1,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_HS2,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 1)) },
                {VMxIOMCPElementIdentityEnum.Led_HS3,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 2)) },
                {VMxIOMCPElementIdentityEnum.Led_HS4,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 3)) },
                {VMxIOMCPElementIdentityEnum.Led_HS7,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 6)) },
                {VMxIOMCPElementIdentityEnum.Led_HS8,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(0, 7)) },
                {VMxIOMCPElementIdentityEnum.Led_HS9,           new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 0)) },
                {VMxIOMCPElementIdentityEnum.Led_HS10,          new VMxIOMCPLedElement(_oaStation, new VMxIOMCPAddress(1, 1)) },
            };

            // As with the other builders, false comes only from the null-station guard, so
            // reaching this line means the MPP483 LED table has been replaced.
            return true;
        }
        #endregion
    }
}
