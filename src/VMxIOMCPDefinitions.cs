/*
 * Gathers the shared constants and enums of the MCP viewlet. The constants cover the names of the
 * viewlet, the PLC module, the job list and the data files, plus format patterns that build PLC
 * input and output address strings. The enums give numeric codes for panel types, element
 * identities, button colors, content types, LED positions and key codes. The panel-type bytes 0 to
 * 3 equal the members of VMxIOMCPTypesEnum, and the Min/Max index pair bounds that same range.
 */
namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public static class VMxIOMCPDefinitions
    {
        public const string VMxIOMCPViewletName = "VMxIOMCPViewletUI";

        public const string VMxIOMCPSynPlcModuleName = "PLCSimAdv";

        /// <summary>
        /// Filled by string.Format with the byte first and the bit second: byte 3, bit 5 gives
        /// "PLC.%I3.5".
        /// </summary>
        public const string VMxIOMCPOAInputPattern = "PLC.%I{0}.{1}";

        /// <summary>
        /// Addresses a whole input byte rather than one bit, e.g. byte 4 gives "PLC.%IB4"; the
        /// rotary switch element's value is a byte.
        /// </summary>
        public const string VMxIOMCPOAByteInputPattern = "PLC.%IB{0}";

        /// <summary>
        /// Output counterpart of the input pattern: byte 2, bit 0 gives "PLC.%Q2.0".
        /// </summary>
        public const string VMxIOMCPOAOutputPattern = "PLC.%Q{0}.{1}";

        public const byte VMxIOMCPOverrideDefaultValue = 1;

        public const string VMxIOMCPJobListName = "VMxIOMCPJobList";

        /// this value correspond to Job List byte size which is share memory name("iom") with valid byte size
        public const ulong VMxIOMCPJobListByteSize = 1024;

        #region VCP Types

        /// <summary>
        /// Each value equals the VMxIOMCPTypesEnum member of the same kind, so a byte and that enum
        /// convert by cast; MCPTypeEnum, read from the XML, has only the first three, with the same
        /// implicit numbers 0 to 2.
        /// </summary>
        public const byte VCPTypeMilling = 0;

        public const byte VCPTypeTurning = 1;

        public const byte VCPTypeMPP483 = 2;

        public const byte VCPTypeCustom = 3;

        /// <summary>
        /// Pads a type byte to two digits, e.g. 2 formats as "02".
        /// </summary>
        public const string VCPTypeStringFormat = "00";

        /// <summary>
        /// Inclusive bounds 0 and 3, tied to the first and last type constants so they follow any
        /// change to them.
        /// </summary>
        public const int MinVcpTypeIndex = VCPTypeMilling;
        public const int MaxVcpTypeIndex = VCPTypeCustom;

        #endregion

        public const string McpXMLDataFileName = "VMxMCPData.xml";
        public const string McpXSDFileName = "VMxMCPData.xsd";
    }

    public enum VMxIOMCPTypesEnum
    {
        Milling = 0,
        Turning = 1,
        MPP483 = 2,
        CustomerMCP = 3,
    }

    public enum MPPButtonColorTypeEnum
    {
        Red,
        Green,
        Blue,
        White,
        Black,
        Gray
    }

    public enum VMxIOMCPElementIdentityEnum
    {
        /// <summary>
        /// Zero is the enum default, so an identity field never assigned reads as Unknown.
        /// </summary>
        Unknown = 0,

        #region Button

        /// <summary>
        /// Buttons take 1 to 66 and LEDs 67 to 130; from BA_Auto through S4 and HS4, a LED's value
        /// is its button's value plus 66, e.g. Button_Reset 14 and Led_Reset 80.
        /// </summary>
        Button_BA_Auto = 1,

        Button_BA_Jog = 2,

        Button_Emergency = 3,

        Button_Repos = 4,

        Button_RefPoint = 5,

        Button_Teach = 6,

        Button_Var = 7,

        Button_Inc1 = 8,

        Button_Inc10 = 9,

        Button_Inc100 = 10,

        Button_Inc1000 = 11,

        Button_Inc10000 = 12,

        Button_BA_Mda = 13,

        Button_Reset = 14,

        Button_SingleBlock = 15,

        Button_CycleStop = 16,

        Button_CycleStart = 17,

        Button_User1 = 18,

        Button_User2 = 19,

        Button_User3 = 20,

        Button_User4 = 21,

        Button_User5 = 22,

        Button_User6 = 23,

        Button_User7 = 24,

        Button_User8 = 25,

        Button_User9 = 26,

        Button_User10 = 27,

        Button_User11 = 28,

        Button_User12 = 29,

        Button_User13 = 30,

        Button_User14 = 31,

        Button_User15 = 32,

        Button_R1 = 33,

        Button_R2 = 34,

        Button_R3 = 35,

        Button_R4 = 36,

        Button_R5 = 37,

        Button_R6 = 38,

        Button_R7 = 39,

        Button_R8 = 40,

        Button_R9 = 41,

        Button_R10 = 42,

        Button_R11 = 43,

        Button_R12 = 44,

        Button_R13 = 45,

        Button_R14 = 46,

        Button_R15 = 47,

        Button_SpindleStop = 48,

        Button_SpindleStart = 49,

        Button_FeedStop = 50,

        Button_FeedStart = 51,

        Button_1_1 = 52,

        Button_2_1 = 53,

        Button_3_1 = 54,

        Button_4_1 = 55,

        Button_2_3 = 56,

        Button_S1 = 57,

        Button_S2 = 58,

        Button_S3 = 59,

        Button_S4 = 60,

        Button_Blank_1 = 61,

        Button_Blank_2 = 62,

        Button_S7 = 63,

        Button_S8 = 64,

        Button_S9 = 65,

        Button_S10 = 66,

        #endregion

        #region Led

        Led_BA_Auto = 67,

        Led_BA_Jog = 68,

        Led_Emergency = 69,

        Led_Repos = 70,

        Led_RefPoint = 71,

        Led_BA_Teach = 72,

        Led_Var = 73,

        Led_Inc1 = 74,

        Led_Inc10 = 75,

        Led_Inc100 = 76,

        Led_Inc1000 = 77,

        Led_Inc10000 = 78,

        Led_BA_Mda = 79,

        Led_Reset = 80,

        Led_SingleBlock = 81,

        Led_CycleStop = 82,

        Led_CycleStart = 83,

        Led_User1 = 84,

        Led_User2 = 85,

        Led_User3 = 86,

        Led_User4 = 87,

        Led_User5 = 88,

        Led_User6 = 89,

        Led_User7 = 90,

        Led_User8 = 91,

        Led_User9 = 92,

        Led_User10 = 93,

        Led_User11 = 94,

        Led_User12 = 95,

        Led_User13 = 96,

        Led_User14 = 97,

        Led_User15 = 98,

        Led_R1 = 99,

        Led_R2 = 100,

        Led_R3 = 101,

        Led_R4 = 102,

        Led_R5 = 103,

        Led_R6 = 104,

        Led_R7 = 105,

        Led_R8 = 106,

        Led_R9 = 107,

        Led_R10 = 108,

        Led_R11 = 109,

        Led_R12 = 110,

        Led_R13 = 111,

        Led_R14 = 112,

        Led_R15 = 113,

        Led_SpindleStop = 114,

        Led_SpindleStart = 115,

        Led_FeedStop = 116,

        Led_FeedStart = 117,

        Led_1_1 = 118,

        Led_2_1 = 119,

        Led_3_1 = 120,

        Led_4_1 = 121,

        Led_2_3 = 122,

        Led_HS1 = 123,

        Led_HS2 = 124,

        Led_HS3 = 125,

        Led_HS4 = 126,

        Led_HS7 = 127,

        Led_HS8 = 128,

        Led_HS9 = 129,

        Led_HS10 = 130,

        #endregion

        /// <summary>
        /// Override and key-switch identities follow the LED range, at 131 to 133.
        /// </summary>
        Override_Feed = 131,

        Override_Spindle = 132,

        KeySwitch = 133
    }

    /// <summary>
    /// Order is Image then Text, the reverse of ContentTypeEnum read from the XML, so casting
    /// between the two by number swaps them.
    /// </summary>
    public enum VMxIOMCPContentTypesEnum
    {
        Image,
        Text
    }

    public enum VMxIOMCPLedPositionEnum
    {
        Left,
        Middle,
        Right
    }

    public enum VMxIOOPKeyCodeEnum
    {
        /// <summary>
        /// Zero is the enum default, so an unset key code reads as Unknown.
        /// </summary>
        Unknown = 0,
        Esc = 27,
        F11 = 122,
        F12 = 123
    }
}
