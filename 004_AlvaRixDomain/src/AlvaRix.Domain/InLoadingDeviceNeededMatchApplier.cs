/*
 * Runs the registered match patterns for properties that have just been updated. For each name
 * passed to Apply, every pattern in the group whose property name equals that name loads its
 * target property through the parent loader and then runs its optional action. The loader and the
 * group are fixed at construction. Patterns are visited in group order, and a name with no pattern
 * does nothing.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    /// <summary>
    /// デバイスの読み込み中に必要なマッチサービスで、マッチ処理を実行するクラス。
    /// </summary>
    public class InLoadingDeviceNeededMatchApplier
    {
        private IDeviceDataLoader ParentLoader
        {
            get;
            set;
        }

        private InLoadingDeviceNeededMatchPatternGroup MatchPatterns
        {
            get;
            set;
        }

        /// <summary>
        /// DeviceのNeededMatchサービスに代入するインスタンスを作成する。
        /// それぞれのjsonファイルの値が取得した後に、それぞれの処理を実行する。
        /// </summary>
        /// <param name="parentLoader">ロードを行うローダー。</param>
        /// <param name="matchPatterns">登録するパターンのグループ。</param>
        public InLoadingDeviceNeededMatchApplier(
                            IDeviceDataLoader parentLoader,
                            InLoadingDeviceNeededMatchPatternGroup matchPatterns)
        {
            ParentLoader = parentLoader;
            MatchPatterns = matchPatterns;
        }

        /// <summary>
        /// 登録しているパターンで、ロード済みの値をマッチする。
        /// </summary>
        /// <param name="device">対象のデバイス。</param>
        /// <param name="propertyNames">更新したプロパティ </param>
        public void Apply(Device device, params string[] propertyNames)
        {
            // Names are handled one at a time in the order given. An empty params array runs
            // nothing, and a repeated name triggers its patterns again.
            foreach(string propertyName in propertyNames)
            {
                Apply(device, propertyName);
            }
        }

        private void Apply(Device device, string propetyName)
        {
            // Every pattern is checked, not just the first match, so several patterns registered
            // under one name all run, in group order. String == is ordinal, so the case must match
            // exactly.
            foreach(InLoadingDeviceNeededMatchPattern pattern in MatchPatterns)
            {
                if(pattern.ProperyName == propetyName)
                {
                    pattern.Apply(ParentLoader, device);
                }
            }
        }
    }
}
