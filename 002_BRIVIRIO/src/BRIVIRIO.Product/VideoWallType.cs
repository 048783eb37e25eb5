/*
 * Holds two integers, Horizontal and Vertical, set once by the constructor and read-only
 * afterwards.
 */
namespace BRIVIRIO.Product
{
    /// <summary>
    /// BEZEL-TYPE TILE-TYPE 二つのパラメータを保持するクラス
    /// </summary>
    public class VideoWallType
    {
        public int Horizontal { get; private set; }
        public int Vertical { get; private set; }
        public VideoWallType(int horizontal, int vertical)
        {
            this.Horizontal = horizontal;
            this.Vertical = vertical;
        }
    }
}
