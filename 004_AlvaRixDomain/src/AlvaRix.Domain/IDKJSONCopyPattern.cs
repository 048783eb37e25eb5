/*
 * Wraps a single copy delegate, which factories such as the command edit and link patterns
 * produce. BRIVIRIOPropertyCopyAction.CreateFromIDKJSONCopyPattern reads that delegate and stores
 * it in a new action.
 */
using System;

namespace AlvaRix.Domain
{
    public class IDKJSONCopyPattern
    {
        #region Properties

        /// <summary>
        /// コピーに使うメソッドを取得するプロパティ。１つめがポート。２つ目がオリジナルJSON、３つめがリソースJSON、
        /// ４つ目がディスパッチャー。
        /// </summary>
        public Action<int, object, BRIVIRIOPropertyAPIData, BRIVIRIOFlux.Dispatcher> CopyMethod { get; private set; }

        #endregion

        #region Methods

        public IDKJSONCopyPattern(Action<int, object, BRIVIRIOPropertyAPIData, BRIVIRIOFlux.Dispatcher> copyMethod)
        {
            CopyMethod = copyMethod;
        }

        #endregion
    }
}
