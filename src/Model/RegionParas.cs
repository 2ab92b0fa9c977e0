using System;

namespace Elnotra.Model
{
    /// <summary>
    /// 运行区范围参数（流量 m3/h）
    /// </summary>
    [Serializable]
    public class RegionParas
    {
        /// <summary>
        /// 区域下限流量
        /// </summary>
        public double RegionMin;

        /// <summary>
        /// 区域上限流量
        /// </summary>
        public double RegionMax;
    }
}
