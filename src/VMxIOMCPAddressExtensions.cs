/*
 * Formats an address as input or output symbol text by filling its byte and bit into pattern
 * strings from VMxIOMCPDefinitions.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    internal static class VMxIOMCPAddressExtensions
    {
        public static string ToOAInputSymbol(this VMxIOMCPAddress adressToConvert)
        {
            // A null address gives an empty string instead of an exception.
            if (adressToConvert == null)
            {
                return string.Empty;
            }

            // Invariant culture keeps the numbers independent of the machine's locale; the pattern
            // gets the byte as argument 0 and the bit as argument 1.
            return string.Format(CultureInfo.InvariantCulture, VMxIOMCPDefinitions.VMxIOMCPOAInputPattern, adressToConvert.AddressByte, adressToConvert.AddressBit);
        }

        public static string ToOAOutputSymbol(this VMxIOMCPAddress adressToConvert)
        {
            if (adressToConvert == null)
            {
                return string.Empty;
            }

            return string.Format(CultureInfo.InvariantCulture, VMxIOMCPDefinitions.VMxIOMCPOAOutputPattern, adressToConvert.AddressByte, adressToConvert.AddressBit);
        }
    }
}
