using System.Drawing;
using System.Runtime.Serialization;

namespace AlvaRix.Domain
{
    /// <summary>
    ///     デザイナーで使用する設定情報を表現するクラスです。
    /// </summary>
    [DataContract]
    public class VideoAreaDesignerSettings
    {
        /// <summary>
        ///     Gets or sets the color of the border line.
        /// </summary>
        [DataMember]
        public Color BorderLineColor { get; set; } = Color.FromArgb(255, 0, 0);

        /// <summary>
        ///     Gets or sets the width of the attached line.
        /// </summary>
        [DataMember]
        public int AttachedLineWidth { get; set; } = 4;

        /// <summary>
        ///     Gets or sets the horizontal border line count.
        /// </summary>
        [DataMember]
        public int HorizontalBorderLineCount { get; set; } = 2;

        /// <summary>
        ///     Gets or sets the vertical border line count.
        /// </summary>
        [DataMember]
        public int VerticalBorderLineCount { get; set; } = 2;

        /// <summary>
        ///     Initializes a new instance of the <see cref="VideoAreaDesignerSettings"/> class.
        /// </summary>
        /// <param name="borderLineColor">Color of the border line.</param>
        /// <param name="attachedLineWidth">Width of the attached line.</param>
        /// <param name="horizontalBorderLineCount">The horizontal border line count.</param>
        /// <param name="verticalBorderLineCount">The vertical border line count.</param>
        public VideoAreaDesignerSettings(
            Color borderLineColor, int attachedLineWidth, int horizontalBorderLineCount, int verticalBorderLineCount)
        {
            // Values are stored as given, with no range check, so zero or negative widths and line
            // counts pass through. Because the only constructor assigns every property, the
            // property initializers are always overwritten on construction.
            BorderLineColor = borderLineColor;
            AttachedLineWidth = attachedLineWidth;
            HorizontalBorderLineCount = horizontalBorderLineCount;
            VerticalBorderLineCount = verticalBorderLineCount;
        }

        /// <summary>
        ///     Gets the default.
        /// </summary>
        public static VideoAreaDesignerSettings Default
        {
            get
            {
                // A new instance is built on every read, so callers may change the returned
                // settings without affecting later reads. FromArgb with three arguments sets alpha
                // to 255, giving opaque red.
                return new VideoAreaDesignerSettings(
                    borderLineColor: Color.FromArgb(255, 0, 0),
                    attachedLineWidth: 2,
                    horizontalBorderLineCount: 2,
                    verticalBorderLineCount: 2);
            }
        }
    }
}
