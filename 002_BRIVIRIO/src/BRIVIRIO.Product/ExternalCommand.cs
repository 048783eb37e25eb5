/*
 * Base type for relay commands, holding the number, type, memo, delay and port number that the
 * concrete commands share.
 */
using System;

namespace BRIVIRIO.Product
{
    public class ExternalCommand : ICloneable
    {
        /// <summary>
        /// 中継コマンド番号[n]
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// 中継コマンドの種別
        /// </summary>
        public ExternalCommandType Type { get; protected set; }

        public string Memo { get; protected set; }

        public int Delay { get; protected set; }

        /// <summary>
        /// A getter-only virtual property with no initializer, so it returns 0 unless a subclass
        /// overrides it.
        /// </summary>
        public virtual int PortNumber { get; }

        public virtual object Clone()
        {
            // MemberwiseClone copies fields shallowly, so any referenced objects in a subclass are
            // shared between original and copy.
            return this.MemberwiseClone();
        }
    }
}
