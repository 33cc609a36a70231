using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;
using Xunit;

namespace VMxIOMCPViewlet.Tests
{
    public class ComponentTests
    {
        [Fact]
        public void KeyPressReachesItsInputBitAfterACycle()
        {
            var station = new VMxIOOAStation();
            var component = new VMxIOMCPViewletComponent(station);

            component.ViewModel.ButtonCommand.Execute(new VMxIOMCPButtonEventArgs(VMxIOMCPElementIdentityEnum.Button_BA_Jog, true));
            Assert.True(component.ProcessDataCycle());

            Assert.True(station.GetValue<bool>(station.ReadIdentity("PLC.%I0.3").Value).Value);
        }

        [Fact]
        public void OutputBitReachesItsLampAfterACycle()
        {
            var station = new VMxIOOAStation();
            var component = new VMxIOMCPViewletComponent(station);
            station.SetValue(station.ReadIdentity("PLC.%Q0.3").Value, true);

            Assert.True(component.ProcessDataCycle());

            Assert.True(component.ElementContainer.McpOutputElementContainer[VMxIOMCPElementIdentityEnum.Led_BA_Jog].Value);
        }
    }
}
