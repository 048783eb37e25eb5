/*
 * Wraps a list of match patterns as a read-only collection, so holders of the group can only count
 * and enumerate it. The constructor stores the list reference without copying it, so changes the
 * owner later makes to that list show up here.
 */
using System.Collections;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    /// <summary>
    /// デバイスの読み込み中の必要なマッチサービスの登録パターンのグループを表すクラス。
    /// </summary>
    public class InLoadingDeviceNeededMatchPatternGroup
        : IReadOnlyCollection<InLoadingDeviceNeededMatchPattern>
    {
        /// <summary>
        /// 要素数.
        /// </summary>
        public int Count
        {
            get
            {
                // Count and both enumerators read the stored list directly. A null list passed to
                // the constructor makes them throw.
                return Patterns.Count;
            }
        }

        private List<InLoadingDeviceNeededMatchPattern> Patterns
        {
            get;
            set;
        }

        /// <summary>
        /// リストからインスタンスを作成する。
        /// </summary>
        /// <param name="patterns">登録するパターンのリスト。</param>
        public InLoadingDeviceNeededMatchPatternGroup(List<InLoadingDeviceNeededMatchPattern> patterns)
        {
            Patterns = patterns;
        }

        /// <summary>
        /// 登録されたパターンを列挙する列挙子を返す。
        /// </summary>
        public IEnumerator<InLoadingDeviceNeededMatchPattern> GetEnumerator()
        {
            return Patterns.GetEnumerator();
        }

        /// <summary>
        /// 登録されたパターンを列挙する列挙子を返す。
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path returns the same list enumerator, so both interfaces give the
            // same order.
            return Patterns.GetEnumerator();
        }

    }
}
