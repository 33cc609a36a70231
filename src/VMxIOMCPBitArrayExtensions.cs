/*
 * Packs an eight-bit BitArray into one byte, tracing each error through VCTracer and returning 0
 * for the cases it checks or catches.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    internal static class VMxIOMCPBitArrayExtensions
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exception types shall be passed to the user.")]
        public static byte ToByte(this BitArray bitArrayToConvert)
        {
            byte result = 0;

            if (bitArrayToConvert == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid bit array!");
                return 0;
            }

            // Only exactly eight bits are accepted, so a one-byte buffer holds them all; because
            // failures also return 0, a result of 0 can mean either an error or an input with no
            // bits set.
            if (bitArrayToConvert.Length != 8)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid bit array length!");
                return 0;
            }

            try
            {
                byte[] buffer = new byte[1];
                // BitArray.CopyTo puts bit index 0 into the lowest bit of the byte, so an array
                // with indexes 0 and 2 set gives 5.
                bitArrayToConvert.CopyTo(buffer, 0);
                result = buffer[0];
            }
            catch (ArgumentNullException ane)
            {
                // Each caught exception is traced with its full text and mapped to 0, the same
                // result as the null and length checks.
                VCTracer.Text(SLBTraceLevelProvider.Err(), "ArgumentNullException {0}", ane.ToString());
                return 0;
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "ArgumentOutOfRangeException {0}", aoore.ToString());
                return 0;
            }
            catch (ArgumentException ae)
            {
                // This catch follows ArgumentNullException and ArgumentOutOfRangeException, which
                // derive from ArgumentException; C# requires that order, and it lets those two
                // keep their own trace messages.
                VCTracer.Text(SLBTraceLevelProvider.Err(), "ArgumentException {0}", ae.ToString());
                return 0;
            }
            catch (InvalidCastException ice)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "InvalidCastException {0}", ice.ToString());
                return 0;
            }

            return result;
        }
    }
}
