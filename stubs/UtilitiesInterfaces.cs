// Stand-in for the maker's utility interfaces (Siemens.VirtualCommisioning.Utilities.Interfaces):
// the host's OA station (its connection to the simulated PLC) and its event listener.
using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualCommisioning.Utilities.Interfaces
{
    /// <summary>
    /// One PLC symbol known to the station.
    /// </summary>
    public interface IVMxIOOAElementIdentity
    {
        uint ID { get; }

        string SymbolName { get; }
    }

    public interface IVMxIOOAStation
    {
        IVCResult<IVMxIOOAElementIdentity> ReadIdentity(string symbolName);

        bool SetValue<T>(IVMxIOOAElementIdentity identity, T value);

        IVCResult<T> GetValue<T>(IVMxIOOAElementIdentity identity);

        bool InsertJob(IVMxIOOAElementIdentity identity);

        bool InsertJobArray(uint[] ids);
    }

    public interface IVCEventListener
    {
        void OnVCEvent(object sender, IVMxEventArgsV1 args);
    }
}
