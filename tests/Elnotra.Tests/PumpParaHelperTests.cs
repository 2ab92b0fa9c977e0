/*
 * Tests for the pump calculations, with expected values worked by hand: specific speed,
 * table-interpolated recommended efficiency and its type and specific-speed adjustments, impeller
 * diameter, NPSHr, power and efficiency in m3/h and L/s, suction specific speed, and efficiency at
 * another speed.
 */
using Elnotra.Common;
using Elnotra.Model;
using Xunit;

namespace Elnotra.Tests
{
    /// <summary>
    /// 泵参数计算：期望值由公式和表格手算
    /// </summary>
    public class PumpParaHelperTests
    {
        [Fact]
        public void SpecificSpeedIsTheSameInEveryForm()
        {
            // 360 m3/h is 0.1 m3/s, and 3.65·2900·√0.1 / 50^0.75 ≈ 178.02 matches the expected
            // value in all three overloads.
            Assert.Equal(178.0178, PumpParaHelper.CalculateNs(360.0, 50.0, 2900.0), 4);
            Assert.Equal(178.0178m, decimal.Round(PumpParaHelper.CalculateNs(360m, 50m, 2900m), 4));
            Assert.Equal(178.0178, PumpParaHelper.CalculateNs(new RatedParas { Q = 360, H = 50 }, 2900), 4);
        }

        /// <summary>
        /// The Lagrange weights at 360 are -0.12, 0.64 and 0.48 on 80.8, 82.0 and 83.0, which gives
        /// 82.624.
        /// </summary>
        [Fact]
        public void RecommendedEfficiencyInterpolatesTheSingleStageTable()
        {
            // Ns 178 takes no deduction; flows 200, 300, 400 give 80.8, 82.0, 83.0.
            Assert.Equal(82.624, PumpParaHelper.GetRecommendEfficiency(360, 50, 2900, 1), 6);
        }

        [Fact]
        public void RecommendedEfficiencyRules()
        {
            // A flow of 1.4 m3/h gets -1 rather than an extrapolated value.
            Assert.Equal(-1.0, PumpParaHelper.GetRecommendEfficiency(1.4, 50, 2900, 1));
            // Below 10 m3/h the first three table points (5, 10, 15) are used; Ns 143 takes no deduction.
            Assert.Equal(60.736, PumpParaHelper.GetRecommendEfficiency(7, 10, 5000, 1), 6);
            // Types 3 to 6 shift the type 1 value 82.624 by +2, -5, -8 and -3.5; type 2 gives
            // 80.148.
            Assert.Equal(80.148, PumpParaHelper.GetRecommendEfficiency(360, 50, 2900, 2), 6);
            Assert.Equal(84.624, PumpParaHelper.GetRecommendEfficiency(360, 50, 2900, 3), 6);
            Assert.Equal(77.624, PumpParaHelper.GetRecommendEfficiency(360, 50, 2900, 4), 6);
            Assert.Equal(74.624, PumpParaHelper.GetRecommendEfficiency(360, 50, 2900, 5), 6);
            Assert.Equal(79.124, PumpParaHelper.GetRecommendEfficiency(360, 50, 2900, 6), 6);
        }

        /// <summary>
        /// Ns scales with speed, so 178.0178·n/2900 selects the band; the lowest and highest cases
        /// equal 82.624 less 32 and less 3.
        /// </summary>
        [Theory]
        [InlineData(200, 50.624)]         // Ns 12.3: 32 points
        [InlineData(360, 53.547233)]      // Ns 22.1: points 20, 25, 30
        [InlineData(1450, 80.540782)]     // Ns 89.0: points 80, 85, 90
        [InlineData(3500, 82.491018)]     // Ns 214.8: points 210, 220, 230
        [InlineData(4000, 81.457747)]     // Ns 245.5: points 230, 240, 250
        [InlineData(5000, 79.624)]        // Ns 306.9: 3 points
        public void RecommendedEfficiencySpecificSpeedBands(double n, double expected)
        {
            Assert.Equal(expected, PumpParaHelper.GetRecommendEfficiency(360, 50, n, 1), 5);
        }

        [Fact]
        public void RecommendedD2SizesDoubleSuctionOnHalfTheFlow()
        {
            // Type 3 at twice the flow matches type 1, so the diameter is sized on half the flow.
            Assert.Equal(228.87660, PumpParaHelper.GetRecommendD2(360, 50, 2900, 1), 4);
            Assert.Equal(228.87660, PumpParaHelper.GetRecommendD2(720, 50, 2900, 3), 4);
        }

        [Fact]
        public void RecommendedNPSHr()
        {
            // Type 3 at double the flow again matches type 1.
            Assert.Equal(10.8135, PumpParaHelper.GetRecommendNPSHr(360, 50, 2900, 1), 4);
            Assert.Equal(10.8135, PumpParaHelper.GetRecommendNPSHr(720, 50, 2900, 3), 4);
        }

        [Fact]
        public void EfficiencyAndPowerInCubicMetresPerHour()
        {
            // 1000·9.81·0.1·50 / (0.8·1000) = 61.3125 kW, rounded to 61.31; density 900 with 10 in
            // place of 9.81 gives 56.25, and CalculateE turns each case back into 80.
            Assert.Equal(61.31, PumpParaHelper.CalculateP(360, 50, 80));
            Assert.Equal(61.31, PumpParaHelper.CalculateP(360, 50, 80, 1000));
            Assert.Equal(56.25, PumpParaHelper.CalculateP(360, 50, 80, 900, 10));
            Assert.Equal(80.0, PumpParaHelper.CalculateE(360, 50, 61.3125));
            Assert.Equal(80.0, PumpParaHelper.CalculateE(360, 50, 61.3125, 1000));
            Assert.Equal(80.0, PumpParaHelper.CalculateE(360, 50, 56.25, 900, 10));
        }

        [Fact]
        public void EfficiencyAndPowerInLitresPerSecond()
        {
            // The L/s forms give Q·H/(E/100) = 10·50/0.8 = 625 with the defaults, and scale by
            // 900/1000 to 562.5.
            Assert.Equal(625.0, PumpParaHelper.CalculateP2(10, 50, 80));
            Assert.Equal(625.0, PumpParaHelper.CalculateP2(10, 50, 80, 1000));
            Assert.Equal(562.5, PumpParaHelper.CalculateP2(10, 50, 80, 900, 10));
            Assert.Equal(80.0, PumpParaHelper.CalculateE2(10, 50, 625));
            Assert.Equal(80.0, PumpParaHelper.CalculateE2(10, 50, 625, 1000));
            Assert.Equal(80.0, PumpParaHelper.CalculateE2(10, 50, 562.5, 900, 10));
        }

        [Fact]
        public void PowerRoundingStepsAndZeroGuards()
        {
            // CalculateP keeps four significant figures in these cases (0.389286 becomes 0.3893,
            // up to 389.3), while CalculateP2 gives 1/0.7 to four decimals; an efficiency of 0.5
            // or a power of 0 gives 0.
            Assert.Equal(0.3893, PumpParaHelper.CalculateP(10, 10, 70));
            Assert.Equal(3.893, PumpParaHelper.CalculateP(100, 10, 70));
            Assert.Equal(38.93, PumpParaHelper.CalculateP(100, 100, 70));
            Assert.Equal(389.3, PumpParaHelper.CalculateP(1000, 100, 70));
            Assert.Equal(1.4286, PumpParaHelper.CalculateP2(1, 1, 70));
            Assert.Equal(0.0, PumpParaHelper.CalculateP(360, 50, 0.5));
            Assert.Equal(0.0, PumpParaHelper.CalculateP2(10, 50, 0.5));
            Assert.Equal(0.0, PumpParaHelper.CalculateE(360, 50, 0));
            Assert.Equal(0.0, PumpParaHelper.CalculateE2(10, 50, 0));
        }

        [Fact]
        public void SuctionSpecificSpeed()
        {
            // The API value equals 2900·√0.1 / 5^0.75 ≈ 274.27, and the GB value is 5.62 times it;
            // zero NPSH gives 0.
            Assert.Equal(1541.3697, PumpParaHelper.CalculateNPSHcGB(2900, 360, 5), 4);
            Assert.Equal(274.2651, PumpParaHelper.CalculateNPSHcAPI(2900, 360, 5), 4);
            Assert.Equal(0.0, PumpParaHelper.CalculateNPSHcGB(2900, 360, 0));
            Assert.Equal(0.0, PumpParaHelper.CalculateNPSHcAPI(2900, 360, 0));
        }

        [Fact]
        public void EfficiencyAtAnotherSpeedOrFrequency()
        {
            // A zero speed or frequency argument returns the efficiency unchanged.
            Assert.Equal(81.8190, PumpParaHelper.GetSpeedE(80, 1450, 2900), 4);
            Assert.Equal(80.4913, PumpParaHelper.GetSpeedE2(80, 50, 60), 4);
            Assert.Equal(80.0, PumpParaHelper.GetSpeedE(80, 0, 2900));
            Assert.Equal(80.0, PumpParaHelper.GetSpeedE2(80, 50, 0));
        }
    }
}
