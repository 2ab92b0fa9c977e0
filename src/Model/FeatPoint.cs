namespace Elnotra.Model
{
    /// <summary>
    /// 特征点（最高效率点）
    /// </summary>
    public class FeatPoint : GroupPoint
    {
    }
}
