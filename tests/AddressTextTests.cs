using System;
using System.ComponentModel;
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;
using Xunit;

namespace VMxIOMCPViewlet.Tests
{
    public class AddressTextTests
    {
        [Fact]
        public void AddressTextsConvertThroughTheirTypeConverters()
        {
            var address = (VMxIOMCPAddress)TypeDescriptor.GetConverter(typeof(VMxIOMCPAddress)).ConvertFrom("3,1");
            Assert.Equal(new VMxIOMCPAddress(3, 1), address);

            var list = (VMxIOMCPAddressList)TypeDescriptor.GetConverter(typeof(VMxIOMCPAddressList)).ConvertFrom("3,0;3,1");
            Assert.Equal(new[] { new VMxIOMCPAddress(3, 0), new VMxIOMCPAddress(3, 1) }, list.ToArray());

            var rotary = (VMxIOMCPRotarySwitchAddress)TypeDescriptor.GetConverter(typeof(VMxIOMCPRotarySwitchAddress)).ConvertFrom("12,F0");
            Assert.Equal(new VMxIOMCPRotarySwitchAddress(12, 0xF0), rotary);

            Assert.Throws<FormatException>(() => TypeDescriptor.GetConverter(typeof(VMxIOMCPAddress)).ConvertFrom("3,x"));
        }
    }
}
