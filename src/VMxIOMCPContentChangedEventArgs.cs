/*
 * Carries one button's identity and its new content data; the constructor sets neither property.
 */
namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VMxIOMCPContentChangedEventArgs
    {
        /// <summary>
        /// from intf. enum
        /// </summary>
        public VMxIOMCPElementIdentityEnum Identity { get; set; }

        public VMxIOMCPButtonContentData NewElementContentData { set; get; }

        public VMxIOMCPContentChangedEventArgs()
        {
        }

    }
}
