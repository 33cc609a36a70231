using System.Collections.Generic;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// The element tables of the current panel type.
    /// </summary>
    public interface IVMxIOMCPElementContainer
    {
        Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPInputElement> McpInputElementContainer { get; }

        Dictionary<VMxIOMCPElementIdentityEnum, IVMxIOMCPLedElement> McpOutputElementContainer { get; }
    }
}
