/*
 * Feeds controller events to a state desk and checks its two flags after each one. Emergency stop
 * or power off sets NeedToCache and power on clears it; NC stop sets JobListTransferRequired and
 * NC ready clears it.
 */
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;
using Siemens.VirtualPlatform.Middleware.Interfaces;
using Xunit;

namespace VMxIOMCPViewlet.Tests
{
    public class StateDeskTests
    {
        private sealed class ControllerEvent : IVMxEventArgsV1, IVMxEventV1
        {
            public ControllerEvent(VMxEventTypeEnum eventType) => EventType = eventType;

            public VMxEventTypeEnum EventType { get; }

            /// <summary>
            /// The same object serves as the event arguments and as the event they carry.
            /// </summary>
            public IVMxEventV1 Event => this;
        }

        [Fact]
        public void ControllerEventsSetAndClearTheirOwnFlagOnly()
        {
            var desk = new VMxIOMCPStateDesk();
            (VMxEventTypeEnum, bool NeedToCache, bool JobListTransferRequired)[] sequence =
            {
                (VMxEventTypeEnum.EVENT_EMERGENCY_STOP_OR_POWER_OFF, true, false),
                (VMxEventTypeEnum.EVENT_NC_STOP, true, true),
                (VMxEventTypeEnum.EVENT_POWER_ON, false, true),
                (VMxEventTypeEnum.EVENT_NC_READY, false, false),
            };

            foreach (var (eventType, needToCache, jobListTransferRequired) in sequence)
            {
                desk.OnVCEvent(this, new ControllerEvent(eventType));
                // Checked after every event, so each row shows the flags built up so far; after NC
                // stop, for example, both are set.
                Assert.Equal((needToCache, jobListTransferRequired), (desk.NeedToCache, desk.JobListTransferRequired));
            }
        }
    }
}
