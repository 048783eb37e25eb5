/*
 * Pairs an Off or On audio type with its numeric setting, where Off is 0 and On is 1. The
 * type-to-value direction uses a private switch. The value-to-type direction scans every enum
 * member through that switch and returns the first match. Each call builds a new instance.
 */
using System;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class InputTableFixedAudio
    {
        public InputTableFixedAudioType Type { get; private set; }
        public int Value { get; private set; }

        public InputTableFixedAudio(InputTableFixedAudioType type, int value)
        {
            Type = type;
            Value = value;
        }

        #region Static

        /// <summary>
        /// 型のみからInputTableFixedAudioを生成します。
        /// </summary>
        /// <param name="type">InputTableFixedAudio型</param>
        /// <returns>InputTableFixedAudio</returns>
        public static InputTableFixedAudio GetInputTableFixedAudio(InputTableFixedAudioType type)
        {
            // Delegates to the private switch, so any type other than Off or On throws
            // ArgumentOutOfRangeException.
            return GetInputTableFixedAudioInMSD62Series(type);
        }

        /// <summary>
        /// 値のみからInputTableFixedAudioを生成します。
        /// 引数の値から適格なEnumを特定します。
        /// 値が重複した場合、その値で最初に現れる要素が優先されます。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>InputTableFixedAudio</returns>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">要素が見つからない場合に生じる例外</exception>
        public static InputTableFixedAudio GetInputTableFixedAudio(int value)
        {
            // Enum.GetValues lists members in ascending order of their underlying values. A member
            // other than Off or On reached before the match makes the switch throw
            // ArgumentOutOfRangeException rather than KeyNotFoundException.
            foreach (var type in System.Enum.GetValues(typeof(InputTableFixedAudioType)))
            {
                var item = InputTableFixedAudio.GetInputTableFixedAudio((InputTableFixedAudioType)type);
                // For example, value 1 returns On with 1, and a negative value matches nothing and
                // throws KeyNotFoundException.
                if (item.Value == value)
                {
                    return item;
                }
            }
            throw new System.Collections.Generic.KeyNotFoundException();
        }

        /// <summary>
        /// InputTableFixedAudio型から実際の設定値に変換します。
        /// MSD62シリーズの値を含みます。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static InputTableFixedAudio GetInputTableFixedAudioInMSD62Series(InputTableFixedAudioType type)
        {
            switch (type)
            {
                case InputTableFixedAudioType.Off:
                    return new InputTableFixedAudio(type, 0);
                case InputTableFixedAudioType.On:
                    return new InputTableFixedAudio(type, 1);
                default:
                    // Every other type is rejected here, and the value lookup relies on this same
                    // mapping.
                    throw new System.ArgumentOutOfRangeException("type");
            }
        }

        #endregion Static
    }
}
