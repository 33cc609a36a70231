using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// A key whose face can be replaced by custom content.
    /// </summary>
    public interface IVCMcpButtonChangeContent
    {
        bool ChangeButtonContent(VMxIOMCPButtonContentData contentData);
    }

    /// <summary>
    /// Converts a rotary switch step position to the value written for it, and back.
    /// </summary>
    public interface IVCMcpRotarySwitchValueConverter
    {
        IVCResult<byte> Convert(int value);

        IVCResult<int> ConvertBack(byte value);
    }

    /// <summary>
    /// Gives the position that the rotary switch displays for a Gray code.
    /// </summary>
    public interface IVCMcpGrayCodeConverter
    {
        int Convert(byte grayCode);
    }

    public enum VMxIOMCPLedHexagonPositionEnum
    {
        NeedleLeft,
        NeedleRight
    }
}
