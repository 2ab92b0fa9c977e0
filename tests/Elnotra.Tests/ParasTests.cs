/*
 * Tests that pin how operating regions follow from a rated flow or a flow range, and how region,
 * rated, stage, characteristic-point, range and blade-angle parameters are written to and read
 * back from delimited strings. Round-trip tests check the exact string, then rebuild the object
 * through static, converter, constructor, Clone or serialization-constructor paths.
 */
using System.Runtime.Serialization;
using Elnotra.Common;
using Elnotra.Model;
using Xunit;

namespace Elnotra.Tests
{
    /// <summary>
    /// 参数类的区域计算和字符串存取
    /// </summary>
    public class ParasTests
    {
        /// <summary>
        /// Compares all eight values in one double array, which widens the int display modes;
        /// argument order is rated flow, the two modes, preferred min and max, allowable min and
        /// max, continuous minimum.
        /// </summary>
        static void AssertRegions(LxpPerformParas p, double bep, int prefMode, int allowMode, double prefMin, double prefMax, double allowMin, double allowMax, double contMin)
        {
            Assert.Equal(new[] { bep, prefMode, allowMode, prefMin, prefMax, allowMin, allowMax, contMin },
                new[] { p.BEP, p.PreferDisplayMode, p.AllowDisplayMode, p.PreferredRegionMin, p.PreferredRegionMax, p.AllowableRegionMin, p.AllowableRegionMax, p.ContinueRegionMin });
        }

        [Fact]
        public void OperatingRegionsFromRatedFlowOrRegion()
        {
            // Settings are percentages of rated flow: at 200, 85 and 125 give 170 and 250, 60 and
            // 150 give 120 and 300, and 30 gives 60; the display modes are taken as given.
            var dict = new StringAndStringDict2 { ["PrefMinQ"] = "85", ["PrefMaxQ"] = "125", ["AllowMinQ"] = "60", ["AllowMaxQ"] = "150", ["ContinuMinQ"] = "30", ["PrefDispMode"] = "2", ["AllowDispMode"] = "3" };
            AssertRegions(new LxpPerformParas(200, dict), 200, 2, 3, 170, 250, 120, 300, 60);
            // Only AllowMaxQ is set (175% gives 350); the rest default to 80/120% preferred, a 70%
            // allowable minimum, continuous minimum 0 and modes 0 and 1.
            var dict1 = new StringAndStringDict1 { ["AllowMaxQ"] = "175" };
            AssertRegions(new LxpPerformParas(200, dict1), 200, 0, 1, 160, 240, 140, 350, 0);
            // From a range, both regions equal the range, rated flow is the midpoint (80+120)/2 =
            // 100, and the continuous minimum is -1.
            var region = new LxpPerformParas(new RegionParas { RegionMin = 80, RegionMax = 120 });
            AssertRegions(region, 100, 0, 1, 80, 120, 80, 120, -1);

            // Round(3) is expected to turn 80.26, 120.31 and the midpoint 100.285 into 80.3, 120.3
            // and 100.3; the clone taken before it keeps 80.26.
            var p = new LxpPerformParas(new RegionParas { RegionMin = 80.26, RegionMax = 120.31 });
            var copy = p.Clone();
            p.Round(3);
            AssertRegions(p, 100.3, 0, 1, 80.3, 120.3, 80.3, 120.3, -1);
            Assert.Equal(80.26, copy.PreferredRegionMin);
        }

        [Fact]
        public void OperatingRegionDefaults()
        {
            // A null settings dictionary of either type needs a cast to pick the overload; both
            // nulls and an empty value give the defaults at 100.
            AssertRegions(new LxpPerformParas(100, (StringAndStringDict2)null), 100, 0, 1, 80, 120, 70, 120, 0);
            AssertRegions(new LxpPerformParas(100, (StringAndStringDict1)null), 100, 0, 1, 80, 120, 70, 120, 0);
            AssertRegions(new LxpPerformParas(100, new StringAndStringDict2 { ["PrefMinQ"] = "" }), 100, 0, 1, 80, 120, 70, 120, 0);
            // A null range gives the empty marker: rated flow -1, each region from 0 to -1,
            // continuous minimum -1.
            AssertRegions(new LxpPerformParas((RegionParas)null), -1, 0, 1, 0, -1, 0, -1, -1);
        }

        [Fact]
        public void OperatingRegionsStringRoundTrip()
        {
            var p = new LxpPerformParas(200, new StringAndStringDict2 { ["ContinuMinQ"] = "30", ["PrefDispMode"] = "2" });
            // Stored order is preferred mode, allowable mode, preferred min and max, allowable min
            // and max, rated flow, continuous minimum; the allowable maximum defaults to 120% of
            // 200.
            string s = LxpPerformParasConver.ToDsString(p);
            Assert.Equal("2,1,160,240,140,240,200,60", s);
            Assert.Equal(s, p.ToDsString());
            AssertRegions(LxpPerformParasConver.ToParameter(s), 200, 2, 1, 160, 240, 140, 240, 60);
            AssertRegions(LxpPerformParas.ToParameter(s), 200, 2, 1, 160, 240, 140, 240, 60);
            LxpPerformParas read = null;
            Assert.True(LxpPerformParasConver.ToParameter(s, ref read));
            AssertRegions(read, 200, 2, 1, 160, 240, 140, 240, 60);
        }

        [Fact]
        public void OperatingRegionsStringFieldCounts()
        {
            // Six fields leave rated flow and continuous minimum at -1; a seventh field supplies
            // rated flow and an eighth the continuous minimum.
            AssertRegions(new LxpPerformParas("1,2,80,120,70,130"), -1, 1, 2, 80, 120, 70, 130, -1);
            AssertRegions(new LxpPerformParas("1,2,80,120,70,130,100"), 100, 1, 2, 80, 120, 70, 130, -1);
            AssertRegions(new LxpPerformParas("1,2,80,120,70,130,100,20"), 100, 1, 2, 80, 120, 70, 130, 20);
            // Five fields are rejected: the constructor yields the empty marker, and the ref
            // reader returns false and sets an existing object to null.
            AssertRegions(new LxpPerformParas("1,2,80,120,70"), -1, 0, 1, 0, -1, 0, -1, -1);
            LxpPerformParas read = new LxpPerformParas();
            Assert.False(LxpPerformParasConver.ToParameter("1,2,80,120,70", ref read));
            Assert.Null(read);
            // An empty string reads as null; a null object writes as an empty string.
            Assert.Null(LxpPerformParas.ToParameter(""));
            Assert.Equal("", LxpPerformParasConver.ToDsString(null));
        }

        /// <summary>
        /// Reaches the RatedParas serialization constructor so the test can rebuild an object from
        /// what GetObjectData wrote.
        /// </summary>
        class RatedParasReader : RatedParas
        {
            public RatedParasReader(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }

        class StageParasReader : StageParas
        {
            public StageParasReader(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }

        static SerializationInfo NewInfo<T>()
        {
#pragma warning disable SYSLIB0050
            return new SerializationInfo(typeof(T), new FormatterConverter());
#pragma warning restore SYSLIB0050
        }

        static void AssertRated(RatedParas p)
        {
            Assert.Equal(new[] { 360, 50, 82.5, 59.4, 4.2 }, new[] { p.Q, p.H, p.E, p.P, p.NPSHr });
        }

        [Fact]
        public void RatedDutyPointStoredAndReadBack()
        {
            // The stored form is a leading 11, then Q, H, E, P and NPSHr.
            var rated = new RatedParas { Q = 360, H = 50, E = 82.5, P = 59.4, NPSHr = 4.2 };
            string s = RatedParasConver.ToDsString(rated);
            Assert.Equal("11,360,50,82.5,59.4,4.2", s);
            AssertRated(RatedParasConver.ToParameter(s));
            AssertRated(RatedParas.ToParameter(rated.ToDsString()));
            AssertRated(rated.Clone());
            var info = NewInfo<RatedParas>();
            rated.GetObjectData(info, new StreamingContext());
            AssertRated(new RatedParasReader(info, new StreamingContext()));
            // Too few fields leave Q at 0 rather than reading it partially; a null string reads as
            // null.
            Assert.Equal(0, new RatedParas("11,360,50").Q);
            Assert.Null(RatedParasConver.ToParameter(null));
        }

        [Fact]
        public void StageDataStoredAndReadBack()
        {
            var stage = new StageParas { H = 30, P = 5.5, MinStageNum = 2, MaxStageNum = 8 };
            string s = stage.ToDsString();
            // The stored form is a leading 1, then H, P, minimum and maximum stage count, and a
            // trailing comma.
            Assert.Equal("1,30,5.5,2,8,", s);
            foreach (var p in new[] { StageParas.ToParameter(s), stage.Clone() })
            {
                Assert.Equal(new[] { 30, 5.5, 2, 8 }, new[] { p.H, p.P, p.MinStageNum, p.MaxStageNum });
            }
            var info = NewInfo<StageParas>();
            stage.GetObjectData(info, new StreamingContext());
            var read = new StageParasReader(info, new StreamingContext());
            Assert.Equal(new[] { 30, 5.5, 2, 8 }, new[] { read.H, read.P, read.MinStageNum, read.MaxStageNum });
        }

        [Fact]
        public void CharacteristicPointsStoredAndReadBack()
        {
            var list = new OtherParas4LxpSubList
            {
                new OtherParas4LxpSub { Code = "A|1,2", Q = 100, H = 40, E = 70, P = 15.6, NPSH = 3.5 },
                new OtherParas4LxpSub { Code = "", Q = 1, H = 1, E = 1, P = 1 },
                new OtherParas4LxpSub { Code = "B", Q = 200, H = 30, E = 80, P = 20.4 },
            };
            string s = list.ToDsString();
            // The '|' and ',' are dropped from the first Code, since both delimit the stored form,
            // so it reads back as A12; the entry with an empty Code is not written; a missing NPSH
            // leaves an empty last field and reads back as null.
            Assert.Equal("S1|A12,100,40,70,15.6,3.5|B,200,30,80,20.4,", s);
            var read = OtherParas4LxpSubList.ToParameter(s);
            Assert.Equal(2, read.Count);
            Assert.Equal(new object[] { "A12", 100.0, 40.0, 70.0, 15.6, 3.5 }, new object[] { read[0].Code, read[0].Q, read[0].H, read[0].E, read[0].P, read[0].NPSH });
            Assert.Equal(new object[] { "B", 200.0, 30.0, 80.0, 20.4, null }, new object[] { read[1].Code, read[1].Q, read[1].H, read[1].E, read[1].P, read[1].NPSH });
            // An empty list writes as null, not as an empty string.
            Assert.Null(OtherParas4LxpSubList.ToDsString(new OtherParas4LxpSubList()));
        }

        [Fact]
        public void RatedRangeStoredAndReadBackAsPoints()
        {
            var range = new OtherParas4LxpRange { MaxPtQ = 400, MaxPtH = 45, MaxPtE = 80, MaxPtP = 61.2, MaxPtNPSH = 5.1, MinPtQ = 300, MinPtH = 55, MinPtE = 78, MinPtP = 57.6, MinPtNPSH = 3.9 };
            string s = range.ToDsString();
            // After R1 come the maximum point's Q, H, E, P and NPSH, then the minimum point's;
            // both read back as GroupPoint objects.
            Assert.Equal("R1,400,45,80,61.2,5.1,300,55,78,57.6,3.9", s);
            var read = OtherParas4LxpRange.ToParameter(s);
            GroupPoint max = read.GetMaxPoint(), min = read.GetMinPoint();
            Assert.Equal(new[] { 400, 45, 80, 61.2, 5.1 }, new[] { max.Q, max.H, max.E, max.P, max.NPSH });
            Assert.Equal(new[] { 300, 55, 78, 57.6, 3.9 }, new[] { min.Q, min.H, min.E, min.P, min.NPSH });
        }

        [Fact]
        public void BladeAngleConditionsStoredAndReadBack()
        {
            var zlp = new OtherParas4Zlp
            {
                new OtherParas4ZlpItem { Degree = 2, Q = 900, H = 6, E = 80, P = 18.4, P_motor = 22 },
                new OtherParas4ZlpItem(new RatedParas { Q = 800, H = 7, E = 81, P = 18.8 }),
                new OtherParas4ZlpItem { Degree = 0, Q = 700, H = 8, E = 79, P = 19.3, P_motor = 22 },
            };
            string s = zlp.ToDsString();
            // Items come out sorted, not in insertion order; the item built from RatedParas gets
            // Degree 0 and a motor power equal to its P, 18.8.
            Assert.Equal("D1|0,700,8,79,19.3,22|0,800,7,81,18.8,18.8|2,900,6,80,18.4,22", s);
            var read = OtherParas4Zlp.ToParameter(s);
            Assert.Equal(3, read.Count);
            Assert.Equal(new[] { 0, 800, 7, 81, 18.8, 18.8 }, new[] { read[1].Degree, read[1].Q, read[1].H, read[1].E, read[1].P, read[1].P_motor });
            // A five-field item string without a motor power reads back with P_motor 0.
            var old = OtherParas4ZlpItem.ToParameter("1,500,9,75,16.3");
            Assert.Equal(new[] { 1, 500, 9, 75, 16.3, 0 }, new[] { old.Degree, old.Q, old.H, old.E, old.P, old.P_motor });
        }
    }
}
