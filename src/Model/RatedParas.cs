/*
 * Stores one rated operating point of a pump: flow, head, efficiency, shaft power and required
 * NPSH. It converts this to and from a comma-separated string whose first field is the schema
 * number 11. Copies are made field by field. GetObjectData and the protected constructor write and
 * read the same five values under named keys.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Elnotra.Model
{
    /// <summary>
    /// 设计工况参数
    /// </summary>
    [Serializable]
    public class RatedParas : ICloneable
    {
        /// <summary>
        /// 泵流量 m3/h
        /// </summary>
        public double Q;
        /// <summary>
        /// 泵扬程 mH2O
        /// </summary>
        public double H;
        /// <summary>
        /// 泵效率 %
        /// </summary>
        public double E;
        /// <summary>
        /// 泵轴功率 kW
        /// </summary>
        public double P;
        /// <summary>
        /// 泵汽蚀余量[NPSH]r mH2O
        /// </summary>
        public double NPSHr;

        /// <summary>
        /// 数据库存储的格式
        /// </summary>
        public const int schema = 11;

        public RatedParas()
        {

        }

        public RatedParas(RatedParas rhs)
        {
            this.Q = rhs.Q;
            this.H = rhs.H;
            this.E = rhs.E;
            this.P = rhs.P;
            this.NPSHr = rhs.NPSHr;
        }

        /// <summary>
        /// Field 0 holds the schema and is skipped; fields 1–5 are Q, H, E, P and NPSHr. For
        /// "11,120,32,78.5,13.4,3.2", Q is 120 and NPSHr is 3.2. Fewer than six fields leaves all
        /// five values at zero, and a non-numeric field makes double.Parse throw.
        /// </summary>
        public RatedParas(string strParas)
        {
            string[] subStrs = strParas.Split(',');
            if (subStrs.Count() < 6)
                return;

            this.Q = double.Parse(subStrs[1]);
            this.H = double.Parse(subStrs[2]);
            this.E = double.Parse(subStrs[3]);
            this.P = double.Parse(subStrs[4]);
            this.NPSHr = double.Parse(subStrs[5]);
        }

        /// <summary>
        /// Goes through the copy constructor, and since every field is a double the copy shares
        /// nothing with the source.
        /// </summary>
        public RatedParas Clone()
        {
            return new RatedParas(this);
        }

        /// <summary>
        /// Explicit interface form, so ICloneable callers get the same copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public string ToDsString()
        {
            return RatedParas.ToDsString(this);
        }

        public static RatedParas ToParameter(string strParas)
        {
            if (string.IsNullOrEmpty(strParas)) return null;
            return new RatedParas(strParas);
        }

        /// <summary>
        /// RatedParas对象转换为字符串
        /// </summary>
        /// <param name="ratedParas"></param>
        /// <returns></returns>
        public static string ToDsString(RatedParas ratedParas)
        {
            // A null object yields null rather than a string. The values follow the schema in Q,
            // H, E, P, NPSHr order, matching the indexes the string constructor reads.
            if (ratedParas == null) return null;

            //字符串序列化方便存储和读取
            return string.Join(",",
                RatedParas.schema.ToString(),
                ratedParas.Q.ToString(),
                ratedParas.H.ToString(),
                ratedParas.E.ToString(),
                ratedParas.P.ToString(),
                ratedParas.NPSHr.ToString());
        }

        #region ISerializable 成员
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("schema", schema);  //声明此版本的格式，便于对比老数据格式

            info.AddValue("Q", Q);
            info.AddValue("H", H);
            info.AddValue("E", E);
            info.AddValue("P", P);
            // NPSHr is stored under the key "NP", which the protected constructor reads back; the
            // schema entry is written but not read there.
            info.AddValue("NP", NPSHr);
        }

        protected RatedParas(SerializationInfo info, StreamingContext context)
        {
            Q = info.GetDouble("Q");
            H = info.GetDouble("H");
            E = info.GetDouble("E");
            P = info.GetDouble("P");
            NPSHr = info.GetDouble("NP");
        }
        #endregion
    }
}
