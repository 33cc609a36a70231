/*
 * Formats a rotary switch address as input symbol text from its byte alone, using the byte
 * pattern; the mask is not used, and null gives an empty string.
 */
using System.Globalization;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    internal static class VMxIOMCPRotarySwitchAddressExtensions
    {
        public static string ToOAInputSymbol(this VMxIOMCPRotarySwitchAddress addressToConvert)
        {
            if (addressToConvert == null)
            {
                return string.Empty;
            }

            return string.Format(CultureInfo.InvariantCulture, VMxIOMCPDefinitions.VMxIOMCPOAByteInputPattern, addressToConvert.AddressByte);
        }
    }
}
