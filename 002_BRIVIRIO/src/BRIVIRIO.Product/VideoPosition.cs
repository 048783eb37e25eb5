/*
 * A pair of horizontal and vertical offsets that cannot be changed, with value equality, a copy
 * method and rotation by quarter turns.
 */
using System;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// V-POSITION H-POSITION 二つのパラメータを保持するクラス
    /// 
    /// </summary>
    public class VideoPosition
    {
        public int Horizontal { get; private set; }
        public int Vertical { get; private set; }
        public VideoPosition(int horizontal, int vertical)
        {
            this.Horizontal = horizontal;
            this.Vertical = vertical;
        }

        /// <summary>
        /// Returns a new (0, 0) instance on each access.
        /// </summary>
        public static VideoPosition Empty
        {
            get { return new VideoPosition(0, 0); }
        }

        /// <summary>
        /// Returns a separate instance typed as object, so callers must cast it back.
        /// </summary>
        public object Clone()
        {
            return new VideoPosition(this.Horizontal, this.Vertical);
        }

        /// <summary>
        /// Builds a new position and leaves this one unchanged. With (3, 5), Deg90 gives (-5, 3),
        /// Deg180 gives (-3, -5) and Deg270 gives (5, -3); any other Rotate value throws
        /// ArgumentException.
        /// </summary>
        public VideoPosition Rotation(Rotate degree)
        {
            int horizontal;
            int vertical;
            switch(degree)
            {
                case Rotate.Deg0:
                    horizontal = this.Horizontal;
                    vertical = this.Vertical;
                    break;
                case Rotate.Deg90:
                    horizontal = -this.Vertical;
                    vertical = this.Horizontal;
                    break;
                case Rotate.Deg180:
                    horizontal = -this.Horizontal;
                    vertical = -this.Vertical;
                    break;
                case Rotate.Deg270:
                    horizontal = this.Vertical;
                    vertical = -this.Horizontal;
                    break;
                default:
                    throw new ArgumentException();
            }
            return new VideoPosition(horizontal, vertical);
        }

        public VideoPosition Reverse()
        {
            // Negates both values, so (3, 5) becomes (-3, -5); applying it twice returns the
            // original values.
            return this.Rotation(Rotate.Deg180);
        }

        public override bool Equals(object obj)
        {
            // Only instances of exactly the same type can be equal.
            if (obj == null || this.GetType() != obj.GetType()) return false;

            VideoPosition other = (VideoPosition)obj;
            return this.Horizontal == other.Horizontal && this.Vertical == other.Vertical;
        }
        public override int GetHashCode()
        {
            // Equal positions hash alike, and swapped values share a hash: (1, 2) and (2, 1) both
            // give 3.
            return this.Horizontal ^ this.Vertical;
        }
    }
}
