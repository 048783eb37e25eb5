/*
 * Holds one registration: the updated property that triggers it, the property to load into the
 * device settings when it fires, and an optional action on the device. Apply calls LoadProperty
 * first and runs the action only after that call returns. All three values are set only in the
 * constructor, so a pattern cannot change once it is built.
 */
using System;
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    /// <summary>
    /// デバイスの読み込み中に必要なマッチサービスの登録パターンを表すクラス。
    /// </summary>
    public class InLoadingDeviceNeededMatchPattern
    {
        /// <summary>
        /// マッチ先のプロパティ名。
        /// </summary>
        public string ProperyName
        {
            get;
            private set;
        }

        /// <summary>
        /// ロード先のプロパティ名。
        /// </summary>
        public string MatchTargetProperyName
        {
            get;
            private set;
        }

        /// <summary>
        /// マッチ後の動作。
        /// </summary>
        public Action<Device> MatchedAction
        {
            get;
            private set;
        }

        /// <summary>
        /// 読み込み途中でマッチングする情報を保持したクラスを作成する。
        /// それぞれのjsonファイルの値が取得した後に、それぞれの処理を実行する。
        /// </summary>
        /// <param name="properyName">マッチ先のプロパティ名。</param>
        /// <param name="matchTargetProperyName">ロード先のプロパティ名。</param>
        /// <param name="matchedAction">マッチ後の動作。</param>
        public InLoadingDeviceNeededMatchPattern(
                            string properyName,
                            string matchTargetProperyName,
                            Action<Device> matchedAction = null)
        {
            ProperyName = properyName;
            MatchTargetProperyName = matchTargetProperyName;
            // Leaving out the action stores null, which makes this a load-only pattern.
            MatchedAction = matchedAction;
        }

        /// <summary>
        /// このパターンを適用し、デバイスのロード、マッチを行う。
        /// </summary>
        /// <param name="deviceDataLoader">登録するDeviceローダー。</param>
        /// <param name="device">自身が登録されているデバイス。</param>
        public void Apply(IDeviceDataLoader deviceDataLoader, Device device)
        {
            // The load targets the device's DeviceSettings unit rather than the device itself. The
            // same device object is then handed to the action.
            ProductModelUnit productModelUnit = device.DeviceSettings;
            deviceDataLoader.LoadProperty(productModelUnit, MatchTargetProperyName);
            IfNeededRunMatchAction(device);
        }

        private void IfNeededRunMatchAction(Device device)
        {
            // The null check lets load-only patterns skip the action without throwing. When an
            // action is present, it runs exactly once per Apply call.
            if(MatchedAction != null)
            {
                MatchedAction(device);
            }
        }
    }
}
