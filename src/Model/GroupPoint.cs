/*
 * Mutable holder for one duty point: flow, head, efficiency, power and NPSH; FeatPoint derives
 * from it.
 */
namespace Elnotra.Model
{
    /// <summary>
    /// 工况点（流量、扬程、效率、功率、汽蚀余量）
    /// </summary>
    public class GroupPoint
    {
        public double Q { set; get; }

        public double H { set; get; }

        public double E { set; get; }

        public double P { set; get; }

        public double NPSH { set; get; }
    }
}
