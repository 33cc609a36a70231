namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// A key of the panel; Value is its pressed state.
    /// </summary>
    public interface IVMxIOMCPButtonElement : IVMxIOMCPInputElement
    {
        bool Value { get; set; }
    }

    /// <summary>
    /// The panel's key switch; Value is its position, one wire each.
    /// </summary>
    public interface IVMxIOMCPKeySwitchElement : IVMxIOMCPInputElement
    {
        uint Value { get; set; }
    }
}
