/*
 * Checks that the converter maps positions 0 to 31 to five-bit Gray codes in which neighbours
 * differ by one bit, and that ConvertBack returns each position. Positions and codes outside that
 * range fail.
 */
using System.Linq;
using System.Numerics;
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;
using Xunit;

namespace VMxIOMCPViewlet.Tests
{
    public class GrayCodeConverterTests
    {
        private readonly VCMcpGrayCodeConverter _converter = new VCMcpGrayCodeConverter();

        [Fact]
        public void NeighbouringPositionsDifferInOneBitAndConvertBack()
        {
            byte[] codes = Enumerable.Range(0, 32).Select(position => _converter.Convert(position).Value).ToArray();

            // XOR of neighbouring codes keeps only their differing bits, so a pop count of 1 means
            // exactly one bit changed.
            Assert.All(Enumerable.Range(1, 31), position => Assert.Equal(1, BitOperations.PopCount((uint)(codes[position] ^ codes[position - 1]))));
            Assert.Equal(Enumerable.Range(0, 32), codes.Select(code => _converter.ConvertBack(code).Value));
        }

        [Fact]
        public void PositionsAndCodesOutOfRangeFail()
        {
            Assert.False(_converter.Convert(32).Succeeded);
            Assert.False(_converter.Convert(-1).Succeeded);
            Assert.False(_converter.ConvertBack(0b100000).Succeeded);
        }
    }
}
