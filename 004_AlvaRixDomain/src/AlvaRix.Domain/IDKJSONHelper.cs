using AlvaRix.Utilities;
using System;

namespace AlvaRix.Domain
{
    static class IDKJSONHelper
    {
        /// <summary>
        /// dynamic data 索引需要配置的对象
        /// Func<object, bool> predicate  返回真假的条件判断
        /// ref dynamic target 修改的目标对象
        /// </summary>
        /// <param name="data"></param>
        /// <param name="predicate"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool TrySetIndexToJson(dynamic data, Func<object, bool> predicate, ref dynamic target)
        {
            int index = DynamicHelper.ForIndex(data, predicate);
            // Any negative index counts as no match; target is then left unchanged and false
            // returned.
            bool hasIndex = index >= 0;
            if (hasIndex)
            {
                // Target must expose a settable Value member.
                target.Value = index;
            }
            return hasIndex;
        }
    }
}
