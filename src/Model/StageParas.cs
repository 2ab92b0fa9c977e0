/*
 * Holds the per-stage head and power of a multistage pump plus the minimum and maximum stage
 * counts. It follows the same pattern as RatedParas for copying, for the stored string and for
 * named-key serialization, under schema 1.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Elnotra.Model
{
    /// <summary>
    /// 多级泵 级 设计参数
    /// </summary>
    [Serializable]
    public class StageParas : ICloneable
    {
        /// <summary>
        /// 落实设计要求的级数
        /// </summary>
        public int MinStageNum = 1;

        /// <summary>
        /// 建议设计的级数
        /// </summary>
        public int MaxStageNum = 20;

        /// <summary>
        /// 单级泵扬程
        /// </summary>
        public double H;

        /// <summary>
        /// 单级泵功率
        /// </summary>
        public double P;

        /// <summary>
        /// 数据库存储的格式
        /// </summary>
        public const int schema = 1;

        public StageParas()
        {

        }
        /// <summary>
        /// Copies all four fields; Clone relies on this.
        /// </summary>
        public StageParas(StageParas rhs)
        {
            this.H = rhs.H;
            this.P = rhs.P;
            this.MinStageNum = rhs.MinStageNum;
            this.MaxStageNum = rhs.MaxStageNum;
        }

        /// <summary>
        /// Reads field 1 as H, 2 as P, 3 as MinStageNum and 4 as MaxStageNum, skipping the schema
        /// in field 0: "1,30,5.5,2,8," gives H 30, P 5.5 and stages 2 to 8. There is no length
        /// check, so fewer than five fields make the indexing throw.
        /// </summary>
        public StageParas(string strParas)
        {
            string[] subStrs = strParas.Split(',');
            this.H = double.Parse(subStrs[1]);
            this.P = double.Parse(subStrs[2]);
            this.MinStageNum = int.Parse(subStrs[3]);
            this.MaxStageNum = int.Parse(subStrs[4]);
        }

        public StageParas Clone()
        {
            return new StageParas(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public string ToDsString()
        {
            return StageParas.ToDsString(this);
        }

        public static StageParas ToParameter(string strParas)
        {
            if (string.IsNullOrEmpty(strParas)) return null;
            return new StageParas(strParas);
        }

        /// <summary>
        /// StageParas对象转换为字符串
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static string ToDsString(StageParas paras)
        {
            // Null yields null. The final string.Empty adds a trailing comma, so H 30, P 5.5 and
            // stages 2 to 8 give "1,30,5.5,2,8,", six fields of which the parser uses the first
            // five.
            if (paras == null) return null;

            //字符串序列化方便存储和读取
            return string.Join(",",
                StageParas.schema.ToString(),
                paras.H.ToString(),
                paras.P.ToString(),
                paras.MinStageNum.ToString(),
                paras.MaxStageNum.ToString(),
                string.Empty);
        }

        #region ISerializable 成员
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("schema", schema);  //声明此版本的格式，便于对比老数据格式

            info.AddValue("H", H);
            info.AddValue("P", P);
            info.AddValue("MinStageNum", MinStageNum);
            info.AddValue("MaxStageNum", MaxStageNum);
        }

        /// <summary>
        /// Reads back the four values GetObjectData writes, using the same key names; the schema
        /// entry is not read.
        /// </summary>
        protected StageParas(SerializationInfo info, StreamingContext context)
        {
            H = info.GetDouble("H");
            P = info.GetDouble("P");
            MinStageNum = info.GetInt32("MinStageNum");
            MaxStageNum = info.GetInt32("MaxStageNum");
        }
        #endregion
    }
}
