/*
 * Holds pump-sizing arithmetic and the text formats used to store pump parameter sets.
 * PumpParaHelper turns rated flow, head and speed into a specific speed Ns. From Ns it derives a
 * recommended efficiency (table lookups with three-point interpolation), an impeller diameter and
 * a required NPSH. It also converts between efficiency and shaft power, computes suction specific
 * speed and rescales efficiency by a speed ratio. The model classes write each parameter set as
 * comma-separated fields, and the list classes join items with '|' behind a two-character flag;
 * the string constructors read fields back by position in the order the matching ToDsString writes
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elnotra.Model;

namespace Elnotra.Common
{
    public class LxpPerformParasConver
    {
        /// <summary>
        /// Writes eight fields in a fixed order: the preferred and allowed display modes, the four
        /// region bounds, BEP, then ContinueRegionMin. A null argument yields an empty string,
        /// whereas the model classes' ToDsString methods return null for null.
        /// </summary>
        public static string ToDsString(LxpPerformParas paras)
        {
            if (paras == null) { return ""; }
            else {
                return string.Join(",", 
                    paras.PreferDisplayMode.ToString(),
                    paras.AllowDisplayMode.ToString(),
                    paras.PreferredRegionMin.ToString(),
                    paras.PreferredRegionMax.ToString(),
                    paras.AllowableRegionMin.ToString(),
                    paras.AllowableRegionMax.ToString(), 
                    paras.BEP.ToString(),
                    paras.ContinueRegionMin.ToString()
                    );
            }
        }

        public static LxpPerformParas ToParameter(string strPara)
        {
            // Null or empty input gives null before the LxpPerformParas constructor is reached,
            // and so does input with fewer than six comma-separated fields. A string with six or
            // seven fields passes this check, although ToDsString writes eight.
            if (string.IsNullOrEmpty(strPara)) { return null; }
            var sp = strPara.Split(',');
            if (sp.Count() < 6) { return null; }
            return new LxpPerformParas(strPara);
        }
        /// <summary>
        /// Reports whether parsing gave an object. The ref argument is overwritten in both cases,
        /// so after a failed parse it holds null.
        /// </summary>
        public static bool ToParameter(string strPara, ref LxpPerformParas paras)
        {
            paras = ToParameter(strPara);
            if (paras == null) { return false; }
            return true;
        }

    }

    public class PumpParaHelper
    {
        /// <summary>
        /// 获取清水泵建议效率
        /// </summary>
        /// <param name="Q">m3/h</param>
        /// <param name="H">m</param>
        /// <param name="n">rpm</param>
        /// <param name="iPumpType">eCalcPumpType:
        /// 1	单级单吸离心泵
        /// 2	多级离心泵
        /// 3	双吸离心泵
        /// 4	化工泵 
        /// 5	渣浆泵
        /// </param>
        public static double GetRecommendEfficiency(double Q, double H, double n, int iPumpType)
        {
            // The estimate is built in two stages. First a base efficiency is read from a flow
            // table for the pump type and lowered by a fixed type correction corr. Then it is
            // lowered again by a specific-speed correction effcorr. Example: Q=100 m3/h, H=50 m,
            // n=2900 rpm for a single-suction pump gives Ns of about 93.8, a base of 78.0 and a
            // correction of about 1.62, so about 76.4 percent.
            double Ns = CalculateNs(Q, H, n);

            double effcode, x0, x1, x2, y0, y1, y2, corr = 0.0;
            //流量序号
            int qidx = 0;

            double effcorr = 1.0;

            double qp0 = Q;

            // Flows above this limit skip the table search and use the last index. Type codes
            // outside 1 to 6 keep the limit of 1000, so for them any flow above 1000 m3/h takes
            // the last three table points.
            double MaxEffQ = 1000;
            if (iPumpType == (int)eCalcPumpType.单级单吸离心泵) { MaxEffQ = 10000; }
            if (iPumpType == (int)eCalcPumpType.多级离心泵) { MaxEffQ = 300000; }
            if (iPumpType == (int)eCalcPumpType.双吸离心泵) { MaxEffQ = 10000; }
            if (iPumpType == (int)eCalcPumpType.化工泵) { MaxEffQ = 10000; }
            if (iPumpType == (int)eCalcPumpType.渣浆泵) { MaxEffQ = 10000; }
            if (iPumpType == (int)eCalcPumpType.长轴泵) { MaxEffQ = 10000; }

            //通过流量计算在流量数组中的序号(不一定)
            //20170926 - 修改为以qidx = effq.Length - 1 作为序列数使用
            if (qp0 > MaxEffQ)
            {
                qidx = effq.Length - 1;
            }
            else if (qp0 >= 1.5 && qp0 <= MaxEffQ)
            {
                // Stops at the first table flow strictly greater than Q, so x2 lies above Q. For
                // Q=100 the loop passes index 12 (100) and stops at index 13 (150).
                qidx = 0; while (qidx < effq.Length && effq[qidx] <= qp0) { qidx++; }
            }
            else
            {
                // Flows below 1.5 m3/h, zero and negative values included, return -1.0 instead of
                // an efficiency, so callers must check for it.
                return -1.0;
            }

            // A flow at or above the last table entry (10000) leaves the search at effq.Length,
            // which is pulled back to the last index here.
            if (qidx >= effq.Length)
            {
                qidx = effq.Length - 1;
            }

            // From 10 m3/h upward the search always lands at index 2 or higher (Q=10 stops at 15,
            // index 2), so qidx-2 stays in range. Below 10, the first three points (5, 10, 15) are
            // used instead, which extrapolates for flows under 5.
            if (qp0 >= 10)   //3
            {
                x2 = effq[qidx];
                x1 = effq[qidx - 1];
                x0 = effq[qidx - 2];

                // Single-suction data serves every type except multistage. corr is subtracted from
                // the interpolated value, so double-suction gains 2 points, while chemical and
                // slurry lose 5 and 8. All other codes, long-shaft (6) included, lose 3.5.
                switch (iPumpType)
                {
                    case (int)eCalcPumpType.单级单吸离心泵:
                        if (qidx >= singleeff.Length) { qidx = singleeff.Length - 1; }
                        y2 = singleeff[qidx];
                        y1 = singleeff[qidx - 1];
                        y0 = singleeff[qidx - 2];
                        break;
                    case (int)eCalcPumpType.多级离心泵:                      
                        // With 26 entries multieff ends at 3000 m3/h, so higher flows are
                        // extrapolated from its last three points, with x taken at the same index.
                        if (qidx >= multieff.Length) { qidx = multieff.Length - 1; x2 = effq[qidx]; x1 = effq[qidx - 1]; x0 = effq[qidx - 2]; }
                        y2 = multieff[qidx];
                        y1 = multieff[qidx - 1];
                        y0 = multieff[qidx - 2];
                        break;
                    case (int)eCalcPumpType.双吸离心泵:
                        if (qidx >= singleeff.Length) { qidx = singleeff.Length - 1; }
                        y2 = singleeff[qidx];
                        y1 = singleeff[qidx - 1];
                        y0 = singleeff[qidx - 2];
                        corr = -2;
                        break;
                    case (int)eCalcPumpType.化工泵:
                        if (qidx >= singleeff.Length) { qidx = singleeff.Length - 1; }
                        y2 = singleeff[qidx];
                        y1 = singleeff[qidx - 1];
                        y0 = singleeff[qidx - 2];
                        corr = 5;
                        break;
                    case (int)eCalcPumpType.渣浆泵:
                        y2 = singleeff[qidx];
                        y1 = singleeff[qidx - 1];
                        y0 = singleeff[qidx - 2];
                        corr = 8;
                        break;

                    default:
                        y2 = singleeff[qidx];
                        y1 = singleeff[qidx - 1];
                        y0 = singleeff[qidx - 2];
                        corr = 3.5;
                        break;
                }
            }
            else   //2
            {
                x2 = effq[2];
                x1 = effq[1];
                x0 = effq[0];

                switch (iPumpType)
                {
                    case (int)eCalcPumpType.单级单吸离心泵:
                        y2 = singleeff[2];
                        y1 = singleeff[1];
                        y0 = singleeff[0];
                        break;
                    case (int)eCalcPumpType.多级离心泵:
                        y2 = multieff[2];
                        y1 = multieff[1];
                        y0 = multieff[0];
                        break;
                    case (int)eCalcPumpType.双吸离心泵:
                        y2 = singleeff[2];
                        y1 = singleeff[1];
                        y0 = singleeff[0];
                        corr = -2;
                        break;
                    case (int)eCalcPumpType.化工泵:
                        y2 = singleeff[2];
                        y1 = singleeff[1];
                        y0 = singleeff[0];
                        corr = 5;
                        break;
                    case (int)eCalcPumpType.渣浆泵:
                        y2 = singleeff[2];
                        y1 = singleeff[1];
                        y0 = singleeff[0];
                        corr = 8;
                        break;
                    default:
                        y2 = singleeff[2];
                        y1 = singleeff[1];
                        y0 = singleeff[0];
                        corr = 3.5;
                        break;
                }
            }

            // Three-point Lagrange interpolation of efficiency against flow through (x0,y0),
            // (x1,y1), (x2,y2), minus corr. At a table flow it returns that flow's y exactly; for
            // example, Q=100 gives 78.0 for single-suction.
            effcode = (qp0 - x1) * (qp0 - x0) * y2 / ((x2 - x1) * (x2 - x0)) + (qp0 - x2) * (qp0 - x0) * y1 / ((x1 - x2) * (x1 - x0)) + (qp0 - x2) * (qp0 - x1) * y0 / ((x0 - x2) * (x0 - x1)) - corr;

            // Only the two bands 20<=Ns<120 and 210<Ns<300 interpolate a correction. The fixed
            // values assigned after this block cover the remaining ranges.
            if (Ns < 120.0 && Ns >= 20.0 || Ns < 300 && Ns > 210)
            {
                if (Ns < 120 && Ns >= 20.0)
                {
                    // qidx becomes the first entry above Ns. The loop ends inside the table
                    // because Ns is below 120 here and the last entry is 120.
                    qidx = 0; while (effns1[qidx] <= Ns) { qidx++; }
                    // When Ns is 25 or more, qidx is at least 2 and the three points end at the
                    // first entry above Ns. Below 25, qidx is 1, so the else branch shifts the
                    // points up one (20, 25, 30) to keep every index in range.
                    if (Ns >= 25)
                    {
                        x2 = effns1[qidx];
                        x1 = effns1[qidx - 1];
                        x0 = effns1[qidx - 2];
                        y2 = effcorrect1[qidx];
                        y1 = effcorrect1[qidx - 1];
                        y0 = effcorrect1[qidx - 2];
                    }
                    else
                    {
                        x2 = effns1[qidx + 1];
                        x1 = effns1[qidx];
                        x0 = effns1[qidx - 1];
                        y2 = effcorrect1[qidx + 1];
                        y1 = effcorrect1[qidx];
                        y0 = effcorrect1[qidx - 1];
                    }
                }

                if (Ns < 300.0 && Ns > 210.0)
                {
                    //比转速数组的序列数
                    qidx = 0;
                    // Stops inside the table since Ns is below 300 and the last entry is 300.
                    // Between 210 and 220 qidx is 1, which is why the else branch takes the points
                    // 210, 220 and 230.
                    while (effns2[qidx] <= Ns)
                    {
                        qidx++;
                    }

                    if (Ns >= 220)
                    {
                        x2 = effns2[qidx];
                        x1 = effns2[qidx - 1];
                        x0 = effns2[qidx - 2];
                        y2 = effcorrect2[qidx];
                        y1 = effcorrect2[qidx - 1];
                        y0 = effcorrect2[qidx - 2];
                    }
                    else
                    {
                        x2 = effns2[qidx + 1];
                        x1 = effns2[qidx];
                        x0 = effns2[qidx - 1];
                        y2 = effcorrect2[qidx + 1];
                        y1 = effcorrect2[qidx];
                        y0 = effcorrect2[qidx - 1];
                    }

                }

                // Same Lagrange form, now against Ns. For Ns=93.8 the points 85, 90 and 95 carry
                // 2.5, 2.0 and 1.5. These lie on a line, giving about 1.62.
                effcorr = (Ns - x1) * (Ns - x0) * y2 / ((x2 - x1) * (x2 - x0)) + (Ns - x2) * (Ns - x0) * y1 / ((x1 - x2) * (x1 - x0)) + (Ns - x2) * (Ns - x1) * y0 / ((x0 - x2) * (x0 - x1));
            }

            // Fixed corrections cover the remaining Ns ranges: 3 at 300 and above, 32 below 20,
            // and none from 120 to 210 inclusive. Together with the two interpolated bands, every
            // Ns that is a number gets exactly one correction.
            if (Ns >= 300)
            {
                effcorr = 3.0;
            }
            if (Ns < 20)
            {
                effcorr = 32.0;
            }
            if (Ns >= 120.0 && Ns <= 210.0)
            {
                effcorr = 0.0;
            }

            effcode -= effcorr;

            return effcode;
        }

        /// <summary>
        /// Flow breakpoints in m3/h, 33 entries in ascending order; both the index search and the
        /// interpolation rely on that order.
        /// </summary>
        static double[] effq = new double[] { 5.0, 10.0, 15.0, 20.0, 25.0, 30.0, 40.0, 50.0, 60.0, 70.0, 80.0, 90.0, 100.0, 150.0, 200.0, 300.0, 400.0, 500.0, 600.0, 700.0, 800.0, 900.0, 1000.0, 1500.0, 2000.0, 3000.0, 4000.0, 5000.0, 6000.0, 7000.0, 8000.0, 9000.0, 10000.0 };

        /// <summary>
        /// Single-suction efficiency in percent, index-aligned with effq; both arrays have 33
        /// entries.
        /// </summary>
        static double[] singleeff = new double[] { 58.0, 64.0, 67.2, 69.4, 70.9, 72.0, 73.8, 74.9, 75.8, 76.5, 77.0, 77.6, 78.0, 79.8, 80.8, 82.0, 83.0, 83.7, 84.2, 84.7, 85.0, 85.3, 85.7, 86.6, 87.2, 88.0, 88.6, 89.0, 89.2, 89.5, 89.7, 89.9, 90.0 };
        /// <summary>
        /// Multistage efficiency in percent, aligned with effq by index.
        /// </summary>
        static double[] multieff = new double[] { 55.4, 59.4, 61.8, 63.5, 64.8, 65.9, 67.5, 68.9, 69.9, 70.9, 71.5, 72.3, 72.9, 75.3, 76.9, 79.2, 80.6, 81.5, 82.2, 82.8, 83.1, 83.5, 83.9, 84.8, 85.1, 85.5 };

        /// <summary>
        /// Indexed with effns1, this falls from 32 at Ns=20 to 0 at Ns=120. It meets the fixed
        /// correction of 32 below 20 and of 0 from 120.
        /// </summary>
        static double[] effcorrect1 = new double[] { 32.0, 25.5, 20.6, 17.3, 14.7, 12.5, 10.5, 9.0, 7.5, 6.0, 5.0, 4.0, 3.2, 2.5, 2.0, 1.5, 1.0, 0.5, 0.0 };
        /// <summary>
        /// Indexed with effns2, this rises from 0 at Ns=210 to 3 at Ns=300. It meets the fixed
        /// correction of 0 up to 210 and of 3 from 300.
        /// </summary>
        static double[] effcorrect2 = new double[] { 0.0, 0.3, 0.7, 1.0, 1.3, 1.7, 1.9, 2.2, 2.7, 3.0 };

        static double[] effns1 = new double[] { 20.0, 25.0, 30.0, 35.0, 40.0, 45.0, 50.0, 55.0, 60.0, 65.0, 70.0, 75.0, 80.0, 85.0, 90.0, 95.0, 100.0, 110.0, 120.0 };
        static double[] effns2 = new double[] { 210.0, 220.0, 230.0, 240.0, 250.0, 260.0, 270.0, 280.0, 290.0, 300.0 };



        /// <summary>
        /// 获取建议的D2
        /// </summary>
        /// <param name="Q">m3/h</param>
        /// <param name="H">m</param>
        /// <param name="n">rpm</param>
        /// <returns>mm</returns>
        public static double GetRecommendD2(double Q, double H, double n, int iPumpType)
        {
            double impellerQ = 0;
            // A double-suction impeller is sized on half the flow, and so is its Ns.
            if (iPumpType == (int)eCalcPumpType.双吸离心泵) { impellerQ = Q / 2; }
            else { impellerQ = Q; }
            double Ns = CalculateNs(impellerQ, H, n);

            // D2 is z times the cube root of impeller flow (m3/s) divided by rpm, times 1000 for
            // millimetres; the exponent 0.333 approximates one third. Example: Q=100 m3/h, H=50 m,
            // n=2900 rpm gives Ns about 93.8, z about 9.65 and D2 about 206 mm.
            double z = 9.35 * Math.Pow((Ns / 100), -0.5);
            double D2 = z * Math.Pow(impellerQ / 3600 / n, 0.333) * 1000.0;

            return D2;
        }

        /// <summary>
        /// 获取最低吸入压头
        /// </summary>
        /// <param name="Q">m3/h</param>
        /// <param name="H">m</param>
        /// <param name="n">rpm</param>
        /// <returns>mH2O</returns>
        public static double GetRecommendNPSHr(double Q, double H, double n, int iPumpType)
        {
            double impellerQ = Q;
            if (iPumpType == (int)eCalcPumpType.双吸离心泵) { impellerQ = Q / 2; }
            double Ns = CalculateNs(impellerQ, H, n);
            // NPSHr = 216e-6 * Ns^(4/3) * H. Example: Ns=100, H=50 gives about 5.0 m. A
            // double-suction pump takes Ns from half the flow.
            double z = Math.Pow(Ns, 1.3333) * 216.0 / 1000000.0;
            double NPSHr = z * H;

            return NPSHr;
        }

        /// <summary>
        /// Specific speed is 3.65*n*sqrt(Q)/H^0.75, with Q converted from m3/h to m3/s; Q=100,
        /// H=50, n=2900 gives about 93.8. With doubles, a zero head yields infinity and a negative
        /// flow yields NaN rather than an exception.
        /// </summary>
        public static double CalculateNs(double Q, double H, double n)
        {
            return 3.65 * n * Math.Sqrt(Q / 3600) / Math.Pow(H, 0.75);
        }

        public static decimal CalculateNs(decimal Q, decimal H, decimal n)
        {
            // Computes in double and converts back. Convert.ToDecimal throws OverflowException
            // when the double result is infinite or NaN, as with a head of zero.
            var tmp = 3.65 * System.Convert.ToDouble(n) * Math.Sqrt(System.Convert.ToDouble(Q) / 3600) / Math.Pow(System.Convert.ToDouble(H), 0.75);
            return System.Convert.ToDecimal(tmp);

        }

        /// <summary>
        /// Same formula, with Q and H taken from the rated parameters.
        /// </summary>
        public static double CalculateNs(RatedParas para, double n)
        {
            return 3.65 * n * Math.Sqrt(para.Q / 3600) / Math.Pow(para.H, 0.75);
        }

        /// <summary>
        /// 计算泵效率
        /// </summary>
        /// <param name="Q">m3/h</param>
        /// <param name="H">m</param>
        /// <param name="P">kW</param>
        /// <param name="midu">kg/m3</param>
        /// <param name="gravity">m/s2</param>
        /// <returns>%</returns>
        public static double CalculateE(double Q, double H, double P, double midu, double gravity)
        {
            // P arrives in kW and Q in m3/h. Both are turned into SI units so that density*g*Q*H/P
            // is a plain ratio.
            P = P * 1000;
            Q = Q / 3600;
            double ee = 0;
            // A power under 0.1 W (0.0001 kW) returns 0 instead of dividing by a value near zero.
            if (P < 0.1)
            {
                ee = 0;
            }
            else
            {
                ee = midu * gravity * Q * H / P;
            }
            // Example: Q=100 m3/h, H=50 m, P=18.5 kW, density 1000, g 9.81 gives 13625 W of
            // hydraulic power and 73.65 percent.
            return Math.Round(ee * 100, 2);
        }
        /// <summary>
        /// 计算泵效率
        /// </summary>
        public static double CalculateE(double Q, double H, double P, double midu)
        {
            return CalculateE(Q, H, P, midu, ConstantParas.g);
        }
        /// <summary>
        /// 计算泵效率
        /// </summary>
        public static double CalculateE(double Q, double H, double P)
        {
            // Density and gravity both default to the ConstantParas values.
            return CalculateE(Q, H, P, ConstantParas.WaterDensity, ConstantParas.g);
        }

        /// <summary>
        /// 计算轴功率(电功率)
        /// </summary>
        /// <param name="Q">流量 m3/h</param>
        /// <param name="H">扬程 m</param>
        /// <param name="E">效率 </param>
        /// <param name="midu"> 流体密度kg/m3</param>
        /// <param name="gravity">重力加速度 m/s2</param>
        public static double CalculateP(double Q, double H, double E, double midu, double gravity)
        {
            // E is a percentage and is turned into a fraction. An efficiency under 1 percent gives
            // zero power.
            E = E / 100;
            Q = Q/3600;
            double pp = 0;
            if (E < 0.01)
            {
                pp = 0;
            }
            else
            {
                pp = midu * gravity * Q * H / E;
            }
            // Returns kW with fewer decimals as the value grows: 4 below 2 kW, 3 below 30, 2 below
            // 100, then 1. Example: Q=100, H=50, E=75, density 1000, g 9.81 gives 18166.7 W,
            // returned as 18.167.
            if (pp / 1000 < 2)
            {
                return Math.Round(pp / 1000, 4);
            }
            else if (pp / 1000 < 30)
            {
                return Math.Round(pp / 1000, 3);
            }
            else if (pp / 1000 < 100)
            {
                return Math.Round(pp / 1000, 2);
            }
            else
            {
                return Math.Round(pp / 1000, 1);
            }
        }
        /// <summary>
        /// 计算轴功率(电功率)
        /// </summary>
        public static double CalculateP(double Q, double H, double E, double midu)
        {
            return CalculateP(Q, H, E, midu, ConstantParas.g);
        }
        /// <summary>
        /// 计算轴功率(电功率)
        /// </summary>
        public static double CalculateP(double Q, double H, double E)
        {
            return CalculateP(Q, H, E, ConstantParas.WaterDensity, ConstantParas.g);
        }


        /// <summary>
        /// 计算泵效率
        /// </summary>
        /// <param name="Q">l/s</param>
        /// <param name="H">mH2O</param>
        /// <param name="P">kW</param>
        /// <param name="midu">kg/m3</param>
        /// <param name="gravity">m/s2</param>
        /// <returns>%</returns>
        public static double CalculateE2(double Q, double H, double P, double midu, double gravity)
        {
            P = P * 1000;
            H = H * 1000 / gravity;              //mH2O to Pa
            Q = Q / 1000;                       //L/S到m3/s
            double ee = 0;
            // As in CalculateE, a power under 0.1 W gives 0, and the result is a percentage
            // rounded to two decimals.
            if (P < 0.1)
            {
                ee = 0;
            }
            else
            {
                ee = midu * gravity * Q * H / P;
            }
            return Math.Round(ee * 100, 2);
        }
        public static double CalculateE2(double Q, double H, double P, double midu)
        {
            return CalculateE2(Q, H, P, midu, ConstantParas.g);
        }

        public static double CalculateE2(double Q, double H, double P)
        {
            return CalculateE2(Q, H, P, ConstantParas.WaterDensity, ConstantParas.g);
        }



        /// <summary>
        /// 计算轴功率(电功率)
        /// </summary>
        /// <param name="Q"> l/s</param>
        /// <param name="H"> mH2O</param>
        /// <param name="E">效率 </param>
        /// <param name="midu"> 流体密度kg/m3</param>
        /// <param name="gravity">重力加速度 m/s2</param>
        public static double CalculateP2(double Q, double H, double E, double midu, double gravity)
        {
            // The head is scaled with the gravity argument, the same as in CalculateE2.
            H = H * 1000 / gravity;              //mH2O to Pa
            E = E / 100;
            Q = Q / 1000;                       //L/S到m3/s
            double pp = 0;
            if (E < 0.01)
            {
                pp = 0;
            }
            else
            {
                pp = midu * gravity * Q * H / E;
            }

            // The rounding tiers match CalculateP.
            if (pp / 1000 < 2)
            {
                return Math.Round(pp / 1000, 4);
            }
            else if (pp / 1000 < 30)
            {
                return Math.Round(pp / 1000, 3);
            }
            else if (pp / 1000 < 100)
            {
                return Math.Round(pp / 1000, 2);
            }
            else
            {
                return Math.Round(pp / 1000, 1);
            }
        }
        public static double CalculateP2(double Q, double H, double E, double midu)
        {
            return CalculateP2(Q, H, E, midu, ConstantParas.g);
        }
        public static double CalculateP2(double Q, double H, double E)
        {
            return CalculateP2(Q, H, E, ConstantParas.WaterDensity, ConstantParas.g);
        }
        
        /// <summary>
        /// 计算汽蚀比转速(GB)
        /// </summary>
        /// <param name="n">rpm</param>
        /// <param name="Q">流量</param>
        /// <param name="NPSHr">水头</param>
        public static double CalculateNPSHcGB(double n, double Q, double NPSHr)
        {
            // An NPSHr under 0.0001 returns 0 instead of dividing by a value near zero. Example:
            // n=2900, Q=100 m3/h, NPSHr=4 m gives 5.62*2900*0.1667/2.83, about 960.
            if (NPSHr < 0.0001) { return 0.0; }
            return 5.62 * n * Math.Pow(Q / 3600, 0.5) / Math.Pow(NPSHr, 0.75);
        }

        public static double CalculateNPSHcAPI(double n, double Q, double NPSHr)
        {
            // Same quantity without the 5.62 factor; the same inputs give about 171.
            if (NPSHr < 0.0001) { return 0.0; }
            return n * Math.Pow(Q / 3600, 0.5) / Math.Pow(NPSHr, 0.75);
        }

        /// <summary>
        /// 转速换算效率
        /// </summary>
        public static double GetSpeedE(double originE, double originN, double changeN)
        {
            // Either speed under 0.1 leaves the efficiency unchanged, which also keeps the divisor
            // away from zero.
            if (originN < 0.1 || changeN < 0.1) return originE;
            double dn = originN / changeN;
            // With r = originN/changeN, the new efficiency is 100E/(E+(100-E)*r^0.17). r=1 returns
            // E unchanged. E=80 going from 2900 to 1450 rpm (r=2) gives about 78.05.
            double N_4_171 = Math.Pow(dn, 0.17);
            return originE * 100.0 / (originE + (100.0 - originE) * N_4_171);
        }

        public static double GetSpeedE2(double originE, double originF, double changeF)
        {
            // Same correction as GetSpeedE, driven by the ratio originF/changeF.
            if (originF < 0.1 || changeF < 0.1) return originE;
            double df = originF / changeF;
            double N_4_171 = Math.Pow(df, 0.17);
            return originE * 100.0 / (originE + (100.0 - originE) * N_4_171);
        }

        /// <summary>
        /// The integer codes that iPumpType is compared with. 长轴泵 has no case of its own in the
        /// efficiency switch and takes the default correction of 3.5.
        /// </summary>
        public enum eCalcPumpType : int
        {
            单级单吸离心泵 = 1, 多级离心泵 = 2, 双吸离心泵 = 3, 化工泵 = 4, 渣浆泵 = 5, 长轴泵 = 6,
        };

    }
}

namespace Elnotra.Model
{
    /// <summary>
    /// Carries the best-efficiency point plus the lower and upper bounds of the allowed and
    /// preferred operating regions as point objects; it has no string form of its own.
    /// </summary>
    public class LxpRegionPointParas
    {
        /// <summary>
        /// 最高效率点
        /// </summary>
        public FeatPoint BEP { get; set; }
        /// <summary>
        /// 允许运行区下限
        /// </summary>
        public GroupPoint AllowRegionMin { get; set; }
        /// <summary>
        /// 允许运行区上限
        /// </summary>
        public GroupPoint AllowRegionMax { get; set; }
        /// <summary>
        /// 优先运行区下限
        /// </summary>
        public GroupPoint PerferRegionMin { get; set; }
        /// <summary>
        /// 优先运行区上限
        /// </summary>
        public GroupPoint PerferRegionMax { get; set; }
    }

    /// <summary>
    /// 特征点列表
    /// </summary>
    public class OtherParas4LxpSubList : List<OtherParas4LxpSub>
    {
        /// <summary>
        /// 所有子类型的头部标识"S1"
        /// </summary>
        public const string Flag = "S1";


        public OtherParas4LxpSubList()
            : base()
        { }
        /// <summary>
        /// Reads the "S1|item|item" form written by ToDsString. The first '|' segment is the flag
        /// and is skipped without being checked; each later segment is parsed by OtherParas4LxpSub.
        /// "S1" alone gives an empty list, and an empty segment gives an item with default values.
        /// </summary>
        public OtherParas4LxpSubList(string strParas)
            : base()
        {
            if (string.IsNullOrEmpty(strParas)) { return; }
            var subStrs = strParas.Split('|');
            for (int i = 1; i < subStrs.Count(); i++)
            {
                string item = subStrs[i];
                Add(new OtherParas4LxpSub(item));
            }

        }

        public string ToDsString()
        {
            return ToDsString(this);
        }

        /// <summary>
        /// Empty input gives null here, while the constructor would give an empty list.
        /// </summary>
        public static OtherParas4LxpSubList ToParameter(string strParas)
        {
            if (string.IsNullOrEmpty(strParas)) { return null; }
            return new OtherParas4LxpSubList(strParas);
        }

        public static string ToDsString(OtherParas4LxpSubList otherParas)
        {
            // A null or empty list gives null, not a string holding only the flag.
            if (otherParas == null || otherParas.Count() == 0) { return null; }

            List<string> subStrs = new List<string>();
            subStrs.Add(Flag);
            foreach (var item in otherParas)
            {
                // Items without a Code are left out. The '|' and ',' characters are stripped from
                // Code on the item itself, so writing changes the list; either character would
                // otherwise split the string wrongly on reading.
                if (string.IsNullOrEmpty(item.Code)) { continue; }
                item.Code = item.Code.Replace("|", "").Replace(",", "");
                subStrs.Add(item.ToDsString());
            }
            return string.Join("|", subStrs);
        }

    }
    /// <summary>
    /// 单个特征工况点
    /// </summary>
    public class OtherParas4LxpSub
    {
        public OtherParas4LxpSub()
            : base()
        { }
        public OtherParas4LxpSub(OtherParas4LxpSub rhs)
            : base()
        {
            Code = rhs.Code;
            Q = rhs.Q;
            H = rhs.H;
            E = rhs.E;
            P = rhs.P;
            NPSH = rhs.NPSH;

        }

        public OtherParas4LxpSub(string strParas)
            : base()
        {
            if (string.IsNullOrEmpty(strParas)) { return; }
            // Expects at least six comma fields: Code, Q, H, E, P, NPSH. sp[5] is read directly,
            // so fewer fields throw IndexOutOfRangeException, and a non-numeric field makes
            // Double.Parse throw FormatException. Empty input leaves Code null and the numbers at
            // zero.
            var sp = strParas.Split(',');

            Code = sp[0];
            Q = Double.Parse(sp[1]);
            H = Double.Parse(sp[2]);
            E = Double.Parse(sp[3]);
            P = Double.Parse(sp[4]);
            // An empty sixth field means no NPSH, which is the form ToDsString writes for a null
            // value.
            if (!string.IsNullOrEmpty(sp[5])) { NPSH = Double.Parse(sp[5]); }
            else { NPSH = null; }

        }


        public string Code { set; get; }

        public double Q { set; get; }

        public double H { set; get; }

        public double E { set; get; }

        public double P { set; get; }

        public double? NPSH { set; get; }



        public string ToDsString()
        {
            return ToDsString(this);
        }

        public static OtherParas4LxpSub ToParameter(string strParas)
        {
            if (string.IsNullOrEmpty(strParas)) { return null; }
            return new OtherParas4LxpSub(strParas);
        }

        public static string ToDsString(OtherParas4LxpSub paras)
        {
            if (paras == null) { return null; }
            // Numbers are formatted with the current culture, which is also what Double.Parse
            // uses, so the string reads back under the same culture.
            return string.Join(",", paras.Code, paras.Q.ToString(), paras.H.ToString(), paras.E.ToString(), paras.P.ToString(), paras.NPSH.HasValue ? paras.NPSH.ToString() : "");
        }

    }

    /// <summary>
    /// 额定工况序列
    /// </summary>
    public class OtherParas4LxpRange
    {
        public const string Flag = "R1";

        public OtherParas4LxpRange()
        { }
        public OtherParas4LxpRange(OtherParas4LxpRange rhs)
        {
            this.MaxPtQ = rhs.MaxPtQ;
            this.MaxPtH = rhs.MaxPtH;
            this.MaxPtE = rhs.MaxPtE;
            this.MaxPtP = rhs.MaxPtP;
            this.MaxPtNPSH = rhs.MaxPtNPSH;

            this.MinPtQ = rhs.MinPtQ;
            this.MinPtH = rhs.MinPtH;
            this.MinPtE = rhs.MinPtE;
            this.MinPtP = rhs.MinPtP;
            this.MinPtNPSH = rhs.MinPtNPSH;

        }

        public OtherParas4LxpRange(string strParas)
        {
            // Expects eleven comma fields: the flag, then Q, H, E, P and NPSH of the max point,
            // then the same five of the min point. sp[0] is not checked. Null input throws at
            // Split, which is why ToParameter screens out empty strings.
            var sp = strParas.Split(',');
            MaxPtQ = Double.Parse(sp[1]);
            MaxPtH = Double.Parse(sp[2]);
            MaxPtE = Double.Parse(sp[3]);
            MaxPtP = Double.Parse(sp[4]);
            MaxPtNPSH = Double.Parse(sp[5]);

            MinPtQ = Double.Parse(sp[6]);
            MinPtH = Double.Parse(sp[7]);
            MinPtE = Double.Parse(sp[8]);
            MinPtP = Double.Parse(sp[9]);
            MinPtNPSH = Double.Parse(sp[10]);
        }

        public double MaxPtQ { set; get; }
        public double MaxPtH { set; get; }
        public double MaxPtE { set; get; }
        public double MaxPtP { set; get; }
        public double MaxPtNPSH { set; get; }

        /// <summary>
        /// Each call builds a new GroupPoint from the current values, so changes made to it do not
        /// flow back into these properties.
        /// </summary>
        public GroupPoint GetMaxPoint()
        {
            return new GroupPoint
            {
                Q = MaxPtQ,
                H = MaxPtH,
                E = MaxPtE,
                P = MaxPtP,
                NPSH = MaxPtNPSH
            };
        }

        public double MinPtQ { set; get; }
        public double MinPtH { set; get; }
        public double MinPtE { set; get; }
        public double MinPtP { set; get; }
        public double MinPtNPSH { set; get; }

        public GroupPoint GetMinPoint()
        {
            return new GroupPoint
            {
                Q = MinPtQ,
                H = MinPtH,
                E = MinPtE,
                P = MinPtP,
                NPSH = MinPtNPSH
            };
        }
        /// <summary>
        /// 将参数转换为字符串
        /// </summary>
        public string ToDsString()
        {
            return ToDsString(this);
        }

        public static OtherParas4LxpRange ToParameter(string strParas)
        {
            if (string.IsNullOrEmpty(strParas)) { return null; }
            return new OtherParas4LxpRange(strParas);
        }
        public static string ToDsString(OtherParas4LxpRange paras)
        {
            if (paras == null) { return null; }
            // Writes the flag first so that the field positions match what the string constructor
            // reads.
            return string.Join(",", Flag, paras.MaxPtQ.ToString(), paras.MaxPtH.ToString(), paras.MaxPtE.ToString(), paras.MaxPtP.ToString(), paras.MaxPtNPSH.ToString(), paras.MinPtQ.ToString(), paras.MinPtH.ToString(), paras.MinPtE.ToString(), paras.MinPtP.ToString(), paras.MinPtNPSH.ToString());

        }
    }

    /// <summary>
    /// 单个牵引特性条件
    /// </summary>
    public class OtherParas4ZlpItem
    {
        public OtherParas4ZlpItem()
            : base()
        { }

        public OtherParas4ZlpItem(OtherParas4ZlpItem rhs)
            : base()
        {
            Degree = rhs.Degree;
            Q = rhs.Q;
            H = rhs.H;
            E = rhs.E;
            P = rhs.P;
            P_motor = rhs.P_motor;
        }

        public OtherParas4ZlpItem(string strParas)
            : base()
        {

            if (string.IsNullOrEmpty(strParas)) { return; }
            // Reads Degree, Q, H, E and P, plus an optional sixth field P_motor. With only five
            // fields, P_motor stays 0.
            var sp = strParas.Split(',');
            Degree = Double.Parse(sp[0]);
            Q = Double.Parse(sp[1]);
            H = Double.Parse(sp[2]);
            E = Double.Parse(sp[3]);
            P = Double.Parse(sp[4]);

            if (sp.Count() > 5)
            {  P_motor = Double.Parse(sp[5]); }

        }

        /// <summary>
        /// Builds a zero-degree item from the rated parameters, with the motor power set equal to
        /// the rated shaft power P.
        /// </summary>
        public OtherParas4ZlpItem(RatedParas pumpRateParas)
            : base()
        {
            Degree = 0;
            Q = pumpRateParas.Q;
            H = pumpRateParas.H;
            E = pumpRateParas.E;
            P = pumpRateParas.P;
            P_motor = pumpRateParas.P;
        }


        public double Degree { set; get; }

        public double Q { set; get; }

        public double H { set; get; }

        public double E { set; get; }

        public double P { set; get; }
        public double P_motor { set; get; }


        /// <summary>
        /// 将参数转换为字符串
        /// </summary>
        public string ToDsString()
        {
            return ToDsString(this);
        }

        public static OtherParas4ZlpItem ToParameter(string strParas)
        {
            if (string.IsNullOrEmpty(strParas)) { return null; }
            return new OtherParas4ZlpItem(strParas);
        }
        public static string ToDsString(OtherParas4ZlpItem paras)
        {
            if (paras == null) { return null; }
            // Always writes all six fields, P_motor included, so the constructor takes its
            // optional branch when reading back.
            return string.Join(",", paras.Degree.ToString(), paras.Q.ToString(), paras.H.ToString(), paras.E.ToString(), paras.P.ToString(), paras.P_motor.ToString());

        }
    }
    /// <summary>
    /// 牵引特性条件列表
    /// </summary>
    public class OtherParas4Zlp : List<OtherParas4ZlpItem>
    {
        public const string Flag = "D1";

        public OtherParas4Zlp()
            : base()
        { }
        public OtherParas4Zlp(string strParas)
            : base()
        {
            // Same layout as OtherParas4LxpSubList, with flag "D1": the first segment is skipped
            // unchecked and the others are parsed as items.
            if (string.IsNullOrEmpty(strParas)) { return; }
            var subStrs = strParas.Split('|');
            for (int i = 1; i < subStrs.Count(); i++)
            {
                string item = subStrs[i];
                Add(new OtherParas4ZlpItem(item));
            }

        }

        public string ToDsString()
        {
            return ToDsString(this);
        }

        public static OtherParas4Zlp ToParameter(string strParas)
        {
            if (string.IsNullOrEmpty(strParas)) { return null; }
            return new OtherParas4Zlp(strParas);
        }

        public static string ToDsString(OtherParas4Zlp otherParas)
        {
            if (otherParas == null || otherParas.Count() == 0) { return null; }

            List<string> subStrs = new List<string>();
            subStrs.Add(Flag);
            // Output is sorted by Degree and then by Q, so it may differ from the list order; the
            // list itself is not reordered. A null or empty list gives null.
            foreach (var item in otherParas.OrderBy(x => x.Degree).ThenBy(x => x.Q))
            {
                subStrs.Add(item.ToDsString());
            }
            return string.Join("|", subStrs);
        }
    }



}
