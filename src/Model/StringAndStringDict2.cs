namespace Elnotra.Model
{
    /// <summary>
    /// 字符串键值字典（曲线设置），与StringAndStringDict1相同
    /// </summary>
    public class StringAndStringDict2 : StringAndStringDict1
    {
    }
}
