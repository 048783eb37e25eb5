/*
 * Left, right, top and bottom masking amounts, fixed once built and copyable through Clone.
 */
using System;

namespace BRIVIRIO.Product
{
    public class VideoMasking : ICloneable
    {
        public int Left { get; private set; }
        public int Right { get; private set; }
        public int Top { get; private set; }
        public int Bottom { get; private set; }

        /// <summary>
        /// The constructor is internal, so code outside this assembly gets instances only through
        /// CreateDefault or Clone.
        /// </summary>
        internal VideoMasking(int left, int right, int top, int bottom)
        {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }

        /// <summary>
        /// The result does not depend on resolution: it is all zeros, which ToString shows as L:0
        /// R:0 T:0 B:0.
        /// </summary>
        public static VideoMasking CreateDefault(Resolution resolution)
        {
            return new VideoMasking(0, 0, 0, 0);
        }

        public override string ToString()
        {
            return "L:" + this.Left + " R:" + this.Right + " T:" + this.Top + " B:" + this.Bottom;
        }

        public object Clone()
        {
            return new VideoMasking(this.Left, this.Right, this.Top, this.Bottom);
        }

        private static VideoMasking CreateDefaultInMSD54Series(Resolution resolution)
        {
            // Sets right and bottom to the horizontal and vertical values of the resolution type,
            // with left and top at 0.
            return new VideoMasking(0, resolution.Type.GetHorizontal(), 0, resolution.Type.GetVertical());
        }

        private static VideoMasking CreateDefaultInMSDEX32Series(Resolution resolution)
        {
            return new VideoMasking(0, 0, 0, 0);
        }
    }
}
