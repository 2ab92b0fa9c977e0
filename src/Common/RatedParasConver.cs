/*
 * Static helpers that convert between a RatedParas and its comma-separated stored string. Empty
 * text and null objects map straight to null instead of being parsed or formatted.
 */
using Elnotra.Model;

namespace Elnotra.Common
{
    public class RatedParasConver
    {
        /// <summary>
        /// 字符串转换为RatedParas对象
        /// </summary>
        /// <param name="strParas"></param>
        /// <returns></returns>
        public static RatedParas ToParameter(string strParas)
        {
            if (string.IsNullOrEmpty(strParas)) return null;
            // Parsing is done by the RatedParas string constructor.
            return new RatedParas(strParas);
        }

        /// <summary>
        /// RatedParas对象转换为字符串
        /// </summary>
        /// <param name="ratedParas"></param>
        /// <returns></returns>
        public static string ToDsString(RatedParas ratedParas)
        {
            if (ratedParas == null) return null;
            return ratedParas.ToDsString();
        }

    }
}
