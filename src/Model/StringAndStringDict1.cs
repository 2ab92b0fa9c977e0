/*
 * String-to-string dictionary whose GetValue returns null for a missing key, where the indexer
 * would throw.
 */
using System.Collections.Generic;

namespace Elnotra.Model
{
    /// <summary>
    /// 字符串键值字典（曲线设置）
    /// </summary>
    public class StringAndStringDict1 : Dictionary<string, string>
    {
        /// <summary>
        /// 取键对应的值，键不存在时返回null
        /// </summary>
        public string GetValue(string key)
        {
            string value;
            if (TryGetValue(key, out value)) { return value; }
            return null;
        }
    }
}
