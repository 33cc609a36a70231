namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// The custom key faces of the saved panel setup, read by identity.
    /// </summary>
    public interface IVMxIOMCPButtonCustomContent
    {
        bool HasButtonOtherContent(VMxIOMCPElementIdentityEnum identity);

        VMxIOMCPButtonContentData GetButtonContentData(VMxIOMCPElementIdentityEnum identity);
    }

    /// <summary>
    /// What the data reader fills from the saved panel setup.
    /// </summary>
    public interface IVMxIOMCPElementContainerAddButtonContent
    {
        VMxIOMCPTypesEnum MCPType { get; set; }

        void ClearAllButtonContentData();

        bool AddButtonContentData(VMxIOMCPElementIdentityEnum identity, VMxIOMCPButtonContentData contentData);
    }
}
