/*
 * Checks the two-LED sample, where one colour sets both lamp states and one direction sets both
 * needles. Also checks the key-switch view model's upper limit on positions.
 */
using System.Linq;
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;
using Xunit;

namespace VMxIOMCPViewlet.Tests
{
    public class SampleViewModelTests
    {
        [Fact]
        public void TwoLedSampleSetsBothLampsFromOneColourAndOneDirection()
        {
            var sample = new VMxIOMCPTwoLedViewModelSample();
            bool[] States() => sample.Items.Select(led => led.State).ToArray();
            VMxIOMCPLedHexagonPositionEnum[] Needles() => sample.Items.Select(led => led.Direction).ToArray();

            Assert.Equal(new[] { false, true }, States());
            Assert.Equal(new[] { VMxIOMCPLedHexagonPositionEnum.NeedleRight, VMxIOMCPLedHexagonPositionEnum.NeedleLeft }, Needles());

            // "Red" turns both lamps on and "Blue" turns both off, whatever their start state.
            sample.SelectedColor = "Red";
            Assert.Equal(new[] { true, true }, States());
            sample.SelectedColor = "Blue";
            Assert.Equal(new[] { false, false }, States());

            // Right swaps the needles: the first now points left and the second right.
            sample.Direction = VMxIOMCPLedPositionEnum.Right;
            Assert.Equal(new[] { VMxIOMCPLedHexagonPositionEnum.NeedleLeft, VMxIOMCPLedHexagonPositionEnum.NeedleRight }, Needles());
        }

        [Fact]
        public void KeySwitchViewModelTakesPositionsUpToFourOnly()
        {
            var viewModel = new VMxIOMCPKeySwitchViewModel { Value = 4 };

            // Five is above the limit, and the asserted value stays 4.
            viewModel.Value = 5;

            Assert.Equal(4u, viewModel.Value);
        }
    }
}
