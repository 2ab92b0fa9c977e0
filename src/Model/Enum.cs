namespace Elnotra.Model
{
    /// <summary>
    /// 创建曲线方式
    /// </summary>
    public enum eCurveCreateType
    {
        /// <summary>
        /// 根据额定值创建
        /// </summary>
        ByRatedPara = 0,
        /// <summary>
        /// 根据电子文档创建
        /// </summary>
        ByExcel = 1,
        /// <summary>
        /// 根据泵过流样本创建
        /// </summary>
        ByPicture = 2,
        /// <summary>
        /// 根据设计的3个点创建
        /// </summary>
        By3P = 3,
        /// <summary>
        /// 执行50Hz的泵插值获取
        /// </summary>
        From50Hz = 4,
        /// <summary>
        /// 执行多极泵插值获取
        /// </summary>
        FromDuoJi = 5,
    }

    /// <summary>
    /// 水泵类型
    /// </summary>
    public enum ePumpStyle
    {
        /// <summary>
        /// 三大泵类型 立式、湿式、卧式 载入和显示均相同
        /// </summary>
        LXP = 0,
        /// <summary>
        /// 轴流（锥管流道）
        /// </summary>
        ZLP = 1,

        /// <summary>
        /// 软件没有选择，与旧程序兼容
        /// </summary>
        RJP = 2
    }

    /// <summary>
    /// 多级泵设计状态
    /// </summary>
    public enum eStageStatus
    {
        /// <summary>
        /// The numeric values may be stored, so the existing numbers must be kept.
        /// </summary>
        不能多级泵 = 0,
        可以多级泵 = 1,
        必须多级泵 = 2,

    }

    /// <summary>
    /// 设计点类型
    /// </summary>
    public enum eDesignPointDispType
    {
        /// <summary>
        /// 设计点为小叉号、扭转27度，后来改成了左下角半叉号（长度占一半）
        /// </summary>
        Cross = 0,

        /// <summary>
        /// 左下角半叉号（长度占一半）
        /// </summary>
        LeftDownHalfCross,

        /// <summary>
        /// 三角形
        /// </summary>
        LeftDownTriangle,

        /// <summary>
        /// 叉+点
        /// </summary>
        CrossAnPointCircle,
    }

    /// <summary>
    /// 转轮旋转方向
    /// </summary>
    public enum eRotationDir
    {
        顺时针 = 0,
        逆时针 = 1,
        任意 = 2
    }

    /// <summary>
    /// 修剪方式
    /// </summary>
    public enum eXlxpCalcMethod
    {
        Speed = 1,
        Cut = 2,
        SpeedCut = 3,
        /// <summary>
        /// Value 4 is not defined here; stored numbers must keep their current values.
        /// </summary>
        BaoLuo = 5,
        ZhouLiu = 6,
    }

    /// <summary>
    /// 曲线系列类型
    /// </summary>
    public enum eChartType
    {
        Speed = 0,
        Cut = 1,
        /// <summary>
        /// Value 2 is skipped, so values do not run in order and do not match eXlxpCalcMethod, e.g.
        /// Cut is 1 here and 2 there.
        /// </summary>
        BaoLuo = 3,
        ZhouLiu = 4,
    }

}
