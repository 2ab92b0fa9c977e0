/*
 * Command-line example that takes rated flow, head, speed and pump type, prints the recommended
 * efficiency, impeller diameter and NPSHr, then derives shaft power from the recommended
 * efficiency and computes efficiency back from that power as a check. Extra Key=Value arguments
 * feed the operating-region settings, and the rated point is printed in its stored string form.
 */
using System;
using Elnotra.Common;
using Elnotra.Model;

namespace PumpCalc
{
    /// <summary>
    /// 示例：由额定流量、扬程、转速和泵类型计算推荐参数
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Fewer than four positional arguments prints usage and exits with 1; the parses below
            // throw on text that is not a number.
            if (args.Length < 4)
            {
                Console.WriteLine("usage: PumpCalc Q[m3/h] H[m] n[rpm] type[1-6] [Key=Value ...]");
                return 1;
            }
            double Q = double.Parse(args[0]), H = double.Parse(args[1]), n = double.Parse(args[2]);
            int type = int.Parse(args[3]);

            double E = PumpParaHelper.GetRecommendEfficiency(Q, H, n, type);
            // P comes from the recommended E, so the later CalculateE call gives E back up to the
            // rounding of P.
            double P = PumpParaHelper.CalculateP(Q, H, E);
            double NPSHr = PumpParaHelper.GetRecommendNPSHr(Q, H, n, type);
            Console.WriteLine("Specific speed Ns: " + PumpParaHelper.CalculateNs(Q, H, n));
            Console.WriteLine("Recommended efficiency %: " + E);
            Console.WriteLine("Recommended D2 mm: " + PumpParaHelper.GetRecommendD2(Q, H, n, type));
            Console.WriteLine("Recommended NPSHr m: " + NPSHr);
            Console.WriteLine("Shaft power kW: " + P);
            Console.WriteLine("Efficiency from power %: " + PumpParaHelper.CalculateE(Q, H, P));

            var dict = new StringAndStringDict2();
            for (int i = 4; i < args.Length; i++)
            {
                // The limit of 2 keeps any further '=' inside the value; an argument without '='
                // stores an empty value, and a repeated key keeps its last value.
                string[] kv = args[i].Split('=', 2);
                dict[kv[0]] = kv.Length > 1 ? kv[1] : "";
            }
            var perform = new LxpPerformParas(Q, dict);
            Console.WriteLine("Preferred region m3/h: " + perform.PreferredRegionMin + " - " + perform.PreferredRegionMax);
            Console.WriteLine("Allowable region m3/h: " + perform.AllowableRegionMin + " - " + perform.AllowableRegionMax);
            Console.WriteLine("Continuous minimum m3/h: " + perform.ContinueRegionMin);
            Console.WriteLine("Regions stored: " + perform.ToDsString());

            var rated = new RatedParas { Q = Q, H = H, E = E, P = P, NPSHr = NPSHr };
            Console.WriteLine("Rated point stored: " + rated.ToDsString());
            return 0;
        }
    }
}
