/*
 * Pairs an Off or On aspect type with its numeric setting, where Off is 0 and On is 1. The
 * type-to-value direction uses a private switch. The value-to-type direction scans every enum
 * member through that switch and returns the first match. Each call builds a new instance.
 */
using System;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class InputTableFixedAspect
    {
        public InputTableFixedAspectType Type { get; private set; }
        public int Value { get; private set; }

        public InputTableFixedAspect(InputTableFixedAspectType type, int value)
        {
            Type = type;
            Value = value;
        }

        #region Static

        /// <summary>
        /// 型のみからInputTableFixedAspectを生成します。
        /// </summary>
        /// <param name="type">InputTableFixedAspect型</param>
        /// <returns>InputTableFixedAspect</returns>
        public static InputTableFixedAspect GetInputTableFixedAspect(InputTableFixedAspectType type)
        {
            // Delegates to the private switch, so any type other than Off or On throws
            // ArgumentOutOfRangeException.
            return GetInputTableFixedAspectInMSD62Series(type);
        }

        /// <summary>
        /// 値のみからInputTableFixedAspectを生成します。
        /// 引数の値から適格なEnumを特定します。
        /// 値が重複した場合、その値で最初に現れる要素が優先されます。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>InputTableFixedAspect</returns>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">要素が見つからない場合に生じる例外</exception>
        public static InputTableFixedAspect GetInputTableFixedAspect(int value)
        {
            // Enum.GetValues lists members in ascending order of their underlying values. A member
            // other than Off or On reached before the match makes the switch throw
            // ArgumentOutOfRangeException rather than KeyNotFoundException.
            foreach (var type in System.Enum.GetValues(typeof(InputTableFixedAspectType)))
            {
                var item = InputTableFixedAspect.GetInputTableFixedAspect((InputTableFixedAspectType)type);
                // For example, value 0 matches Off at once. Value 5 matches neither Off nor On and
                // reaches the KeyNotFoundException.
                if (item.Value == value)
                {
                    return item;
                }
            }
            throw new System.Collections.Generic.KeyNotFoundException();
        }

        /// <summary>
        /// InputTableFixedAspect型から実際の設定値に変換します。
        /// MSD62シリーズの値を含みます。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static InputTableFixedAspect GetInputTableFixedAspectInMSD62Series(InputTableFixedAspectType type)
        {
            switch (type)
            {
                case InputTableFixedAspectType.Off:
                    return new InputTableFixedAspect(type, 0);
                case InputTableFixedAspectType.On:
                    return new InputTableFixedAspect(type, 1);
                default:
                    // Every other type is rejected here, and the value lookup relies on this same
                    // mapping.
                    throw new System.ArgumentOutOfRangeException("type");
            }
        }

        #endregion Static
    }
}
