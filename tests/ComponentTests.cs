/*
 * Drives a viewlet component against an in-process station. View-model commands record panel
 * changes, and each ProcessDataCycle writes them to the station's input symbols and copies output
 * symbols into the lamp elements. ProcessDataCycle returns true after a successful cycle. It
 * returns false when the station refuses a write or the pending key-switch position is invalid.
 * xUnit builds a new class instance per test, so each test starts from a fresh station.
 */
using System.Linq;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualCommisioning.Utilities.Interfaces;
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;
using Siemens.VirtualPlatform.Middleware.Interfaces;
using Xunit;

namespace VMxIOMCPViewlet.Tests
{
    public class ComponentTests
    {
        private readonly VMxIOOAStation _station = new VMxIOOAStation();

        /// <summary>
        /// Resolves the symbol name to its station identity, then reads that identity's current
        /// value as a bool; Byte does the same for whole input bytes.
        /// </summary>
        private bool Bit(string symbol) => _station.GetValue<bool>(_station.ReadIdentity(symbol).Value).Value;

        private byte Byte(string symbol) => _station.GetValue<byte>(_station.ReadIdentity(symbol).Value).Value;

        private static void Press(VMxIOMCPViewletComponent component, VMxIOMCPElementIdentityEnum identity, bool pressed)
        {
            // Sends the key change through the view model's button command, so the change waits in
            // the component until the next cycle.
            component.ViewModel.ButtonCommand.Execute(new VMxIOMCPButtonEventArgs(identity, pressed));
        }

        [Fact]
        public void KeyPressReachesItsInputBitAfterACycle()
        {
            var component = new VMxIOMCPViewletComponent(_station);

            Press(component, VMxIOMCPElementIdentityEnum.Button_BA_Jog, true);
            Assert.True(component.ProcessDataCycle());

            Assert.True(Bit("PLC.%I0.3"));
        }

        [Fact]
        public void InvertedStopKeyReadsTrueAtRestAndFalseWhilePressed()
        {
            var component = new VMxIOMCPViewletComponent(_station);

            // No key is pressed, yet the cycle-stop input reads true: this key's wire is inverted,
            // so released gives true and pressed gives false.
            Assert.True(component.ProcessDataCycle());
            Assert.True(Bit("PLC.%I2.0"));

            Press(component, VMxIOMCPElementIdentityEnum.Button_CycleStop, true);
            Assert.True(component.ProcessDataCycle());
            Assert.False(Bit("PLC.%I2.0"));
        }

        [Fact]
        public void TwoChangesOfOneKeyBetweenCyclesReachTheStationOnePerCycleInOrder()
        {
            var component = new VMxIOMCPViewletComponent(_station);
            Assert.True(component.ProcessDataCycle());

            // The key is pressed and released before one cycle. The station sees true after the
            // first cycle and false after the second, so each change is delivered in its own cycle
            // and in order, not merged into the last state.
            Press(component, VMxIOMCPElementIdentityEnum.Button_Reset, true);
            Press(component, VMxIOMCPElementIdentityEnum.Button_Reset, false);

            Assert.True(component.ProcessDataCycle());
            Assert.True(Bit("PLC.%I3.7"));
            Assert.True(component.ProcessDataCycle());
            Assert.False(Bit("PLC.%I3.7"));
        }

        [Fact]
        public void OutputBitReachesItsLampAfterACycle()
        {
            var component = new VMxIOMCPViewletComponent(_station);
            // The output is set straight on the station; the next cycle copies it into the element
            // of the Jog lamp.
            _station.SetValue(_station.ReadIdentity("PLC.%Q0.3").Value, true);

            Assert.True(component.ProcessDataCycle());

            Assert.True(component.ElementContainer.McpOutputElementContainer[VMxIOMCPElementIdentityEnum.Led_BA_Jog].Value);
        }

        [Fact]
        public void RotaryValueFillsTheMaskedBitsAndKeepsTheOtherBitsOfItsByte()
        {
            var component = new VMxIOMCPViewletComponent(_station);
            var inputs = component.ElementContainer.McpInputElementContainer;
            // Jog's bit %I0.3 lies in the byte the spindle switch writes, so the assert on IB0
            // shows that a rotary write keeps the bits outside its mask.
            Press(component, VMxIOMCPElementIdentityEnum.Button_SingleBlock, true);
            Press(component, VMxIOMCPElementIdentityEnum.Button_BA_Jog, true);
            Assert.True(component.ProcessDataCycle());

            // The two-way binding puts the control's Gray code into the element before the command.
            ((IVMxIOMCPRotarySwitchElement)inputs[VMxIOMCPElementIdentityEnum.Override_Feed]).Value = 0b10101;
            ((IVMxIOMCPRotarySwitchElement)inputs[VMxIOMCPElementIdentityEnum.Override_Spindle]).Value = 0b0101;
            component.ViewModel.RotarySwitchCommand.Execute(new VMxIOMCPRotarySwitchControlEventArgs(VMxIOMCPElementIdentityEnum.Override_Feed));
            component.ViewModel.RotarySwitchCommand.Execute(new VMxIOMCPRotarySwitchControlEventArgs(VMxIOMCPElementIdentityEnum.Override_Spindle));
            Assert.True(component.ProcessDataCycle());

            Assert.Equal(0b0011_0101, Byte("PLC.%IB3"));
            // The spindle mask 0xF0 takes the value's low bits from bit 4 upward; Jog keeps bit 3.
            Assert.Equal(0b0101_1000, Byte("PLC.%IB0"));
        }

        [Fact]
        public void KeySwitchPositionSetsExactlyItsWireAndInsertsItsJobArray()
        {
            var component = new VMxIOMCPViewletComponent(_station);
            Assert.True(component.ProcessDataCycle());
            // The wires are listed in the order of the switch's four positions, so position 2
            // should set only the third wire.
            string[] wires = { "PLC.%I2.7", "PLC.%I3.6", "PLC.%I2.6", "PLC.%I4.4" };
            int jobsBefore = _station.Jobs.Count;

            component.ViewModel.KeySwitchCommand.Execute(new VMxIOMCPKeySwitchControlEventArgs(VMxIOMCPElementIdentityEnum.KeySwitch, 2));
            Assert.True(component.ProcessDataCycle());

            Assert.Equal(new[] { false, false, true, false }, wires.Select(Bit));
            // The new jobs are exactly the four wire identities in this order, inserted after the
            // cycle.
            Assert.Equal(wires.Select(wire => _station.ReadIdentity(wire).Value.ID), _station.Jobs.Skip(jobsBefore));
        }

        [Fact]
        public void KeySwitchWithoutAValidPositionWritesNothing()
        {
            var component = new VMxIOMCPViewletComponent(_station);
            Assert.True(component.ProcessDataCycle());

            // Position 4 is outside the switch's positions, so the cycle writes nothing and
            // returns false, and %I2.7 keeps the value the first cycle gave it.
            component.ViewModel.KeySwitchCommand.Execute(new VMxIOMCPKeySwitchControlEventArgs(VMxIOMCPElementIdentityEnum.KeySwitch, 4));

            Assert.False(component.ProcessDataCycle());
            Assert.True(Bit("PLC.%I2.7"));
        }

        [Fact]
        public void ElementChangedOftenBetweenCyclesIsWrittenOnce()
        {
            var component = new VMxIOMCPViewletComponent(_station);
            Assert.True(component.ProcessDataCycle());
            int jobsBefore = _station.Jobs.Count;

            var feed = new VMxIOMCPRotarySwitchControlEventArgs(VMxIOMCPElementIdentityEnum.Override_Feed);
            // Two commands for the same switch before a cycle leave one pending write, so only one
            // job, for byte IB3, follows.
            component.ViewModel.RotarySwitchCommand.Execute(feed);
            component.ViewModel.RotarySwitchCommand.Execute(feed);
            Assert.True(component.ProcessDataCycle());

            Assert.Equal(new[] { _station.ReadIdentity("PLC.%IB3").Value.ID }, _station.Jobs.Skip(jobsBefore));
        }

        [Fact]
        public void RefusedWriteKeepsTheJournalForTheNextCycle()
        {
            var station = new RefusingStation(_station) { Refuse = true };
            var component = new VMxIOMCPViewletComponent(station);
            Press(component, VMxIOMCPElementIdentityEnum.Button_BA_Jog, true);

            // The refused write fails the cycle and the input stays false. The recorded change is
            // kept, so the first cycle after Refuse is cleared writes it.
            Assert.False(component.ProcessDataCycle());
            Assert.False(Bit("PLC.%I0.3"));

            station.Refuse = false;
            Assert.True(component.ProcessDataCycle());
            Assert.True(Bit("PLC.%I0.3"));
        }

        /// <summary>
        /// A station that refuses every write while Refuse is set.
        /// </summary>
        private class RefusingStation : IVMxIOOAStation
        {
            private readonly IVMxIOOAStation _station;

            public RefusingStation(IVMxIOOAStation station) => _station = station;

            public bool Refuse { get; set; }

            public IVCResult<IVMxIOOAElementIdentity> ReadIdentity(string symbolName) => _station.ReadIdentity(symbolName);

            /// <summary>
            /// While Refuse is set, the &amp;&amp; short-circuits and the wrapped station is never
            /// written; otherwise its own result is passed back.
            /// </summary>
            public bool SetValue<T>(IVMxIOOAElementIdentity identity, T value) => !Refuse && _station.SetValue(identity, value);

            public IVCResult<T> GetValue<T>(IVMxIOOAElementIdentity identity) => _station.GetValue<T>(identity);

            public bool InsertJob(IVMxIOOAElementIdentity identity) => _station.InsertJob(identity);

            public bool InsertJobArray(uint[] ids) => _station.InsertJobArray(ids);
        }
    }
}
