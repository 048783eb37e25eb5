/*
 * A horizontal and vertical position pair that cannot be changed, compared by value, with an Empty
 * default of (0, 0).
 */
using System;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// H-POSITION V-POSITION 二つのパラメータを保持するクラス
    /// </summary>
    public class VideoWallPosition
    {
        public int Horizontal { get; private set; }
        public int Vertical { get; private set; }
        public VideoWallPosition(int horizontal, int vertical)
        {
            this.Horizontal = horizontal;
            this.Vertical = vertical;
        }

        public override bool Equals(object obj)
        {
            // Null throws ArgumentNullException and another type throws ArgumentException instead
            // of returning false, so callers must compare only against VideoWallPosition
            // instances.
            if (obj == null) throw new ArgumentNullException();
            if (obj.GetType() != this.GetType()) throw new ArgumentException();

            VideoWallPosition other = (VideoWallPosition)obj;

            if (this.Horizontal != other.Horizontal) return false;
            if (this.Vertical != other.Vertical) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // An int's hash code is its own value, so this equals Horizontal XOR Vertical.
            return this.Horizontal.GetHashCode() ^ this.Vertical.GetHashCode();
        }

        public static VideoWallPosition Empty
        {
            // Returns a new instance on each access.
            get { return new VideoWallPosition(0, 0); }
        }
    }
}
