/*
 * Holds a pump's flow ranges: the design point BEP, a preferred and an allowable region, and a
 * lower bound for the continuous region, plus two integer display mode codes. An instance can be
 * copied from another, built from a single RegionParas range, built from a rated flow scaled by
 * percentage entries in a string dictionary, or parsed from a comma-separated stored string. When
 * a constructor returns early, fields keep their initializers, such as -1 for BEP and both upper
 * bounds. Conversion to and from the stored string goes through LxpPerformParasConver, and Round
 * trims every value to one decimal.
 */
using System;
using System.Linq;
using System.Security.Permissions;
using Elnotra.Common;

namespace Elnotra.Model
{
    /// <summary>
    /// 离心泵性能参数，设计点，偏好区，允许区
    /// 用于离心泵可行性检查
    /// </summary>
    [Serializable]
    public class LxpPerformParas
    {
        /// <summary>
        ///设计点
        /// </summary>
        public double BEP = -1;

        /// <summary>
        /// 偏好显示方式
        /// </summary>
        public int PreferDisplayMode = 0;

        /// <summary>
        /// 偏好区下限
        /// </summary>
        public double PreferredRegionMin;

        /// <summary>
        /// 偏好区上限
        /// </summary>
        public double PreferredRegionMax = -1;

        /// <summary>
        /// 允许显示方式
        /// </summary>
        public int AllowDisplayMode = 1;

        /// <summary>
        /// 允许区下限
        /// </summary>
        public double AllowableRegionMin;

        /// <summary>
        /// 允许区上限
        /// </summary>
        public double AllowableRegionMax = -1;

        /// <summary>
        /// 连续区下限
        /// </summary>
        public double ContinueRegionMin = -1;

        public LxpPerformParas()
        {

        }

        /// <summary>
        /// Copies all eight fields, giving the same result as Clone. Reading rhs means a null
        /// argument throws.
        /// </summary>
        public LxpPerformParas(LxpPerformParas rhs)
        {
            this.PreferDisplayMode = rhs.PreferDisplayMode;
            this.AllowDisplayMode = rhs.AllowDisplayMode;
            this.PreferredRegionMin = rhs.PreferredRegionMin;
            this.PreferredRegionMax = rhs.PreferredRegionMax;
            this.AllowableRegionMin = rhs.AllowableRegionMin;
            this.AllowableRegionMax = rhs.AllowableRegionMax;
            this.BEP = rhs.BEP;
            this.ContinueRegionMin = rhs.ContinueRegionMin;
        }

        /// <summary>
        /// Uses one RegionParas range as both the preferred and the allowable region, and puts BEP
        /// at its midpoint: 60 and 140 give BEP 100. ContinueRegionMin is not set and stays -1. A
        /// null argument leaves every initializer in place.
        /// </summary>
        public LxpPerformParas(RegionParas rhs)
        {
            if (rhs == null)
                return;
            this.BEP = (rhs.RegionMin + rhs.RegionMax) / 2;
            this.PreferDisplayMode = 0;
            this.AllowDisplayMode = 1;
            this.PreferredRegionMin = rhs.RegionMin;
            this.PreferredRegionMax = rhs.RegionMax;
            this.AllowableRegionMin = rhs.RegionMin;
            this.AllowableRegionMax = rhs.RegionMax;

        }

        /// <summary>
        /// ratedQ becomes BEP, and each bound is ratedQ times a fraction. The optional dictionary
        /// entries PrefMinQ, PrefMaxQ, AllowMinQ, AllowMaxQ and ContinuMinQ hold percentages that
        /// replace the default fractions after division by 100. PrefDispMode and AllowDispMode
        /// replace the display codes. A null dictionary, or a missing or empty entry, keeps the
        /// default.
        /// </summary>
        public LxpPerformParas(double ratedQ, Model.StringAndStringDict2 chartParaDict)
        {
            this.BEP = ratedQ;
            // By default the preferred range is 80–120% of rated flow and the allowable range is
            // 70–120%, with a continuous lower bound of zero.
            double minAQ = 0.7, maxAQ = 1.2, minPQ = 0.8, maxPQ = 1.2;
            int preferDispMode = 0, allowDispMode = 1;
            double minCQ = 0;

            if (chartParaDict != null)
            {
                string str = chartParaDict.GetValue("PrefMinQ");
                if (!string.IsNullOrEmpty(str))
                {
                    minPQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("PrefMaxQ");
                if (!string.IsNullOrEmpty(str))
                {
                    maxPQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("AllowMinQ");
                if (!string.IsNullOrEmpty(str))
                {
                    minAQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("AllowMaxQ");
                if (!string.IsNullOrEmpty(str))
                {
                    maxAQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("ContinuMinQ");
                if (!string.IsNullOrEmpty(str))
                {
                    minCQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("PrefDispMode");
                if (!string.IsNullOrEmpty(str))
                {
                    preferDispMode = Convert.ToInt32(str);
                }
                str = chartParaDict.GetValue("AllowDispMode");
                if (!string.IsNullOrEmpty(str))
                {
                    allowDispMode = Convert.ToInt32(str);
                }
            }

            this.PreferredRegionMin = ratedQ * minPQ;
            this.PreferredRegionMax = ratedQ * maxPQ;
            this.AllowableRegionMin = ratedQ * minAQ;
            this.AllowableRegionMax = ratedQ * maxAQ;
            this.ContinueRegionMin = ratedQ * minCQ;
            this.PreferDisplayMode = preferDispMode;
            this.AllowDisplayMode = allowDispMode;
        }

        /// <summary>
        /// Uses the same defaults, keys and percentage scaling as the StringAndStringDict2
        /// overload, but reads a StringAndStringDict1.
        /// </summary>
        public LxpPerformParas(double ratedQ, Model.StringAndStringDict1 chartParaDict)
        {
            BEP = ratedQ;
            double minAQ = 0.7, maxAQ = 1.2, minPQ = 0.8, maxPQ = 1.2;
            int preferDispMode = 0, allowDispMode = 1;
            double minCQ = 0;

            if (chartParaDict != null)
            {
                string str = chartParaDict.GetValue("PrefMinQ");
                if (!string.IsNullOrEmpty(str))
                {
                    minPQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("PrefMaxQ");
                if (!string.IsNullOrEmpty(str))
                {
                    maxPQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("AllowMinQ");
                if (!string.IsNullOrEmpty(str))
                {
                    minAQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("AllowMaxQ");
                if (!string.IsNullOrEmpty(str))
                {
                    maxAQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("ContinuMinQ");
                if (!string.IsNullOrEmpty(str))
                {
                    minCQ = Convert.ToDouble(str) / 100;
                }

                str = chartParaDict.GetValue("PrefDispMode");
                if (!string.IsNullOrEmpty(str))
                {
                    preferDispMode = Convert.ToInt32(str);
                }
                str = chartParaDict.GetValue("AllowDispMode");
                if (!string.IsNullOrEmpty(str))
                {
                    allowDispMode = Convert.ToInt32(str);
                }
            }

            this.PreferredRegionMin = ratedQ * minPQ;
            this.PreferredRegionMax = ratedQ * maxPQ;
            this.AllowableRegionMin = ratedQ * minAQ;
            this.AllowableRegionMax = ratedQ * maxAQ;
            this.ContinueRegionMin = ratedQ * minCQ;
            this.PreferDisplayMode = preferDispMode;
            this.AllowDisplayMode = allowDispMode;
        }

        /// <summary>
        /// 字符串构造
        /// </summary>
        /// <param name="strStore"></param>
        public LxpPerformParas(string strStore)
        {
            // Fields are read in this order: preferred display mode, allowable display mode,
            // preferred min, preferred max, allowable min, allowable max, then an optional BEP and
            // an optional continuous min. With fewer than six fields every member keeps its
            // initializer. For example, "0,1,80,120,70,120" sets the six leading values and leaves
            // BEP and ContinueRegionMin at -1.
            string[] subStrs = strStore.Split(',');
            if (subStrs.Count() < 6)
                return;
            PreferDisplayMode = Convert.ToInt32(subStrs[0]);
            AllowDisplayMode = Convert.ToInt32(subStrs[1]);
            PreferredRegionMin = Convert.ToDouble(subStrs[2]);
            PreferredRegionMax = Convert.ToDouble(subStrs[3]);
            AllowableRegionMin = Convert.ToDouble(subStrs[4]);
            AllowableRegionMax = Convert.ToDouble(subStrs[5]);
            if (subStrs.Length > 6)
                BEP = Convert.ToDouble(subStrs[6]);

            if (subStrs.Length > 7)
                ContinueRegionMin = Convert.ToDouble(subStrs[7]);
        }

        /// <summary>
        /// MemberwiseClone gives an independent copy here, because every field is an int or a
        /// double.
        /// </summary>
        public LxpPerformParas Clone()
        {
            return (LxpPerformParas)this.MemberwiseClone();
        }

        public string ToDsString()
        {
            return Common.LxpPerformParasConver.ToDsString(this);
        }

        /// <summary>
        /// Both the instance and the static form hand formatting to LxpPerformParasConver. The
        /// static form returns null first when the model is null.
        /// </summary>
        public static string ToDsString(LxpPerformParas model)
        {
            if (model == null) return null;

            return Common.LxpPerformParasConver.ToDsString(model);
        }

        /// <summary>
        /// Null or empty text yields null without calling the converter.
        /// </summary>
        public static LxpPerformParas ToParameter(string strStore)
        {
            if (string.IsNullOrEmpty(strStore)) return null;
            return Common.LxpPerformParasConver.ToParameter(strStore);
        }

        /// <summary>
        /// Rounds all five bounds and BEP to one decimal place with Math.Round's default midpoint
        /// rule, so 84.96 becomes 85.0.
        /// </summary>
        public void Round(int num)
        {
            this.PreferredRegionMin = Math.Round(this.PreferredRegionMin, 1);
            this.PreferredRegionMax = Math.Round(this.PreferredRegionMax, 1);
            this.AllowableRegionMin = Math.Round(this.AllowableRegionMin, 1);
            this.AllowableRegionMax = Math.Round(this.AllowableRegionMax, 1);
            this.ContinueRegionMin = Math.Round(this.ContinueRegionMin, 1);
            this.BEP = Math.Round(this.BEP, 1);
        }
    }
}
