namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    using Siemens.VirtualCommisioning.Utilities.Interfaces;
    
    public interface IVMxIOMCPElement
    {
        string ElementName { get; }

        VMxIOMCPElementIdentityEnum Identity { get; }

        /// <summary>
        /// This will updated only from process data from OA, 
        /// and triggered from IVMxIOOADataUpdateNotifier update operation
        /// </summary>
        bool UpdatedFromOA { get; set; }
    }

    /// <summary>
    /// An element the panel writes into the simulated controller inputs.
    /// </summary>
    public interface IVMxIOMCPInputElement : IVMxIOMCPElement
    {
        IVMxIOOAElementIdentity OAInputElementIdentity { get; }

        /// <summary>
        /// Returns whether the write took place.
        /// </summary>
        bool WriteValueToOA();

        /// <summary>
        /// Inserts the element's job into the station's job list; returns whether that took place.
        /// </summary>
        bool WriteJobList();

        /// <summary>
        /// Whether changes are still queued for later writes.
        /// </summary>
        bool HasSavedValues();
    }

    /// <summary>
    /// An element whose state is read from the simulated controller outputs.
    /// </summary>
    public interface IVMxIOMCPLedElement : IVMxIOMCPElement
    {
        bool Value { get; set; }

        VMxIOMCPAddress Adress { get; }

        IVMxIOOAElementIdentity OAElementIdentity { get; }

        /// <summary>
        /// Returns whether the read took place.
        /// </summary>
        bool ReadValueFromOA();
    }

    public interface IVMxIOMCPRotarySwitchElement : IVMxIOMCPInputElement, IVMxIOMCPElement
    {
        VMxIOMCPRotarySwitchAddress Adress { get; }

        /// <summary>
        /// The switch position is a byte, unlike the bool state of a lamp.
        /// </summary>
        byte Value { get; set; }
    }

    public interface IVMxIOMCPMCPCustomDataType
    {
        VMxIOMCPTypesEnum MCPType { get; set; }
    }
}
