/*
 * Pairs an Off or On analog type with its numeric setting, where Off is 0 and On is 1. The
 * type-to-value direction uses a private switch. The value-to-type direction scans every enum
 * member through that same switch and returns the first match. Both directions build a new
 * instance on each call.
 */
using System;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class InputTableFixedAnalog
    {
        public InputTableFixedAnalogType Type { get; private set; }
        public int Value { get; private set; }

        public InputTableFixedAnalog(InputTableFixedAnalogType type, int value)
        {
            Type = type;
            Value = value;
        }

        #region Static

        /// <summary>
        /// 型のみからInputTableFixedAnalogを生成します。
        /// </summary>
        /// <param name="type">InputTableFixedAnalog型</param>
        /// <returns>InputTableFixedAnalog</returns>
        public static InputTableFixedAnalog GetInputTableFixedAnalog(InputTableFixedAnalogType type)
        {
            // Delegates to the private switch, so any type other than Off or On throws
            // ArgumentOutOfRangeException.
            return GetInputTableFixedAnalogInMSD62Series(type);
        }

        /// <summary>
        /// 値のみからInputTableFixedAnalogを生成します。
        /// 引数の値から適格なEnumを特定します。
        /// 値が重複した場合、その値で最初に現れる要素が優先されます。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>InputTableFixedAnalog</returns>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">要素が見つからない場合に生じる例外</exception>
        public static InputTableFixedAnalog GetInputTableFixedAnalog(int value)
        {
            // Enum.GetValues lists members in ascending order of their underlying values. A member
            // other than Off or On reached before the match makes the switch throw
            // ArgumentOutOfRangeException instead of finding a match.
            foreach (var type in System.Enum.GetValues(typeof(InputTableFixedAnalogType)))
            {
                var item = InputTableFixedAnalog.GetInputTableFixedAnalog((InputTableFixedAnalogType)type);
                // For example, value 1 skips Off, which maps to 0, and returns On with 1. Value 2
                // matches nothing and reaches the KeyNotFoundException.
                if (item.Value == value)
                {
                    return item;
                }
            }
            throw new System.Collections.Generic.KeyNotFoundException();
        }

        /// <summary>
        /// InputTableFixedAnalog型から実際の設定値に変換します。
        /// MSD62シリーズの値を含みます。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static InputTableFixedAnalog GetInputTableFixedAnalogInMSD62Series(InputTableFixedAnalogType type)
        {
            switch (type)
            {
                case InputTableFixedAnalogType.Off:
                    return new InputTableFixedAnalog(type, 0);
                case InputTableFixedAnalogType.On:
                    return new InputTableFixedAnalog(type, 1);
                default:
                    // Every other type is rejected here, and the value lookup relies on this same
                    // mapping.
                    throw new System.ArgumentOutOfRangeException("type");
            }
        }

        #endregion Static
    }
}
