/*
 * Turns machine events into two flags. Emergency stop or power off sets NeedToCache, and power on
 * clears it. NC stop sets JobListTransferRequired, and NC ready clears it. Any other event leaves
 * both flags unchanged.
 */
using Siemens.VirtualCommisioning.Utilities.Interfaces;
using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VMxIOMCPStateDesk : IVCEventListener
    {
        public bool NeedToCache { get; private set; }

        /// <summary>
        /// Is required to reload the joblist after pressing ‘power on’ on NC.
        /// </summary>
        public bool JobListTransferRequired { get; private set; }

        public VMxIOMCPStateDesk()
        {
            NeedToCache = false;
        }

        public void OnVCEvent(object sender, IVMxEventArgsV1 args)
        {
            switch (args.Event.EventType)
            {
                case VMxEventTypeEnum.EVENT_EMERGENCY_STOP_OR_POWER_OFF:
                    NeedToCache = true;
                    break;

                case VMxEventTypeEnum.EVENT_POWER_ON:
                    NeedToCache = false;
                    break;

                case VMxEventTypeEnum.EVENT_NC_STOP:
                    JobListTransferRequired = true;
                    break;

                case VMxEventTypeEnum.EVENT_NC_READY:
                    JobListTransferRequired = false;
                    break;
            }
        }
    }
}
