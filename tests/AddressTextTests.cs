/*
 * Checks that the text forms of the three address types parse through their type converters into
 * PLC symbol names. It also checks that addresses compare by byte before their second part and are
 * equal only when both parts match.
 */
using System;
using System.ComponentModel;
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;
using Xunit;

namespace VMxIOMCPViewlet.Tests
{
    public class AddressTextTests
    {
        [Fact]
        public void AddressTextsConvertThroughTheirTypeConvertersToPlcSymbols()
        {
            // "3,1" parses as byte 3, bit 1, and gives both the input and the output bit symbol.
            var address = (VMxIOMCPAddress)TypeDescriptor.GetConverter(typeof(VMxIOMCPAddress)).ConvertFrom("3,1");
            Assert.Equal("PLC.%I3.1", address.ToOAInputSymbol());
            Assert.Equal("PLC.%Q3.1", address.ToOAOutputSymbol());

            // Semicolons separate list entries, and each entry keeps its text order.
            var list = (VMxIOMCPAddressList)TypeDescriptor.GetConverter(typeof(VMxIOMCPAddressList)).ConvertFrom("3,0;3,1");
            Assert.Equal(new[] { new VMxIOMCPAddress(3, 0), new VMxIOMCPAddress(3, 1) }, list.ToArray());

            // The mask part is read as hex, so "F0" becomes 0xF0, and a rotary address names a
            // whole input byte rather than a bit.
            var rotary = (VMxIOMCPRotarySwitchAddress)TypeDescriptor.GetConverter(typeof(VMxIOMCPRotarySwitchAddress)).ConvertFrom("12,F0");
            Assert.Equal(0xF0, rotary.AddressMask);
            Assert.Equal("PLC.%IB12", rotary.ToOAInputSymbol());

            Assert.Throws<FormatException>(() => TypeDescriptor.GetConverter(typeof(VMxIOMCPAddress)).ConvertFrom("3,x"));
        }

        [Fact]
        public void AddressesOrderByByteFirstAndEqualOnBothParts()
        {
            Assert.True(new VMxIOMCPAddress(2, 7).CompareTo(new VMxIOMCPAddress(3, 0)) < 0);
            Assert.True(new VMxIOMCPAddress(3, 1).CompareTo(new VMxIOMCPAddress(3, 0)) > 0);
            Assert.Equal(new VMxIOMCPAddress(3, 1), new VMxIOMCPAddress(3, 1));
            Assert.NotEqual(new VMxIOMCPAddress(1, 2), new VMxIOMCPAddress(2, 1));

            // The byte decides first: byte 1 sorts before byte 2 even with the larger mask 0xFF.
            Assert.True(new VMxIOMCPRotarySwitchAddress(1, 0xFF).CompareTo(new VMxIOMCPRotarySwitchAddress(2, 0)) < 0);
            Assert.True(new VMxIOMCPRotarySwitchAddress(2, 0x1F).CompareTo(new VMxIOMCPRotarySwitchAddress(2, 0x0F)) > 0);
            Assert.NotEqual(new VMxIOMCPRotarySwitchAddress(1, 3), new VMxIOMCPRotarySwitchAddress(3, 1));

            // Comparing with an object that is not the same address type throws. This holds for a
            // string naming an equal address and for a plain address with the same numbers.
            Assert.Throws<ArgumentNullException>(() => new VMxIOMCPAddress(3, 1).CompareTo("3,1"));
            Assert.Throws<ArgumentNullException>(() => new VMxIOMCPRotarySwitchAddress(3, 1).CompareTo(new VMxIOMCPAddress(3, 1)));
        }
    }
}
