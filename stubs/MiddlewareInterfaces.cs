// Stand-in for the maker's middleware interfaces (Siemens.VirtualPlatform.Middleware.Interfaces):
// results and controller events as the viewlet reads them.
namespace Siemens.VirtualPlatform.Middleware.Interfaces
{
    public interface IVCResult<T>
    {
        bool Succeeded { get; }

        T Value { get; }
    }

    public enum VMxEventTypeEnum
    {
        EVENT_EMERGENCY_STOP_OR_POWER_OFF,
        EVENT_POWER_ON,
        EVENT_NC_STOP,
        EVENT_NC_READY
    }

    public interface IVMxEventV1
    {
        VMxEventTypeEnum EventType { get; }
    }

    public interface IVMxEventArgsV1
    {
        IVMxEventV1 Event { get; }
    }
}
