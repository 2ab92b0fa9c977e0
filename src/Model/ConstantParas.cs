namespace Elnotra.Model
{
    /// <summary>
    /// 计算常数
    /// </summary>
    public class ConstantParas
    {
        /// <summary>
        /// 重力加速度 m/s2
        /// </summary>
        public const double g = 9.81;

        /// <summary>
        /// 清水密度 kg/m3
        /// </summary>
        public const double WaterDensity = 1000;
    }
}
