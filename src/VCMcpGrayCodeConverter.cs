/*
 * Maps rotary-switch positions to 5-bit codes through a fixed 32-entry table, and maps codes back
 * to positions. Failures write an error trace and return a VCResult built with no arguments. The
 * explicit interface method collapses a failed lookup to position 0.
 */
using System;
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    internal class VCMcpGrayCodeConverter : IVCMcpRotarySwitchValueConverter, IVCMcpGrayCodeConverter
    {
        /// <summary>
        /// The array index is the switch position, so the valid positions run from 0 to 31.
        /// </summary>
        static readonly byte[] _gray5Values = new byte[] {
            0b00000,
            0b00001,
            0b00011,
            0b00010,

            0b00110,
            0b00111,
            0b00101,
            0b00100,

            0b01100,
            0b01101,
            0b01111,
            0b01110,

            0b01010,
            0b01011,
            0b01001,
            0b01000,

            0b11000,
            0b11001,
            0b11011,
            0b11010,

            0b11110,
            0b11111,
            0b11101,
            0b11100,

            0b10100,
            0b10101,
            0b10111,
            0b10110,

            0b10010,
            0b10011,
            0b10001,
            0b10000,
        };

        public IVCResult<byte> Convert(int value)
        {
            // Checking the range before indexing avoids an exception; for example, 32 or -1 is
            // traced and gets the argument-less result.
            if (value >= _gray5Values.Length || value < 0)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "index error (Index): %d", value);
                return new VCResult<byte>();
            }
            return new VCResult<byte>(_gray5Values[value], true);
        }

        public IVCResult<int> ConvertBack(byte grayCode)
        {
            // Array.IndexOf searches linearly and returns the first matching index, or -1 for any
            // byte not in the table.
            var index = Array.IndexOf(_gray5Values, grayCode);
            if(index < 0)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Code %d can't be match to any position!", grayCode);
                return new VCResult<int>();
            }
            return new VCResult<int>(index, true);
        }

        /// <summary>
        /// The position the switch displays for a Gray code; 0 for a code that matches none.
        /// </summary>
        int IVCMcpGrayCodeConverter.Convert(byte grayCode)
        {
            IVCResult<int> position = ConvertBack(grayCode);
            // Position 0 and an unknown code both yield 0 here, so callers of this overload cannot
            // tell them apart; use ConvertBack to detect failure.
            return position.Succeeded ? position.Value : 0;
        }
    }
}
