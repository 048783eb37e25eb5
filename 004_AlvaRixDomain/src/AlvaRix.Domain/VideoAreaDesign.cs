using System.Drawing;
using System.Runtime.Serialization;

namespace AlvaRix.Domain
{
    /// <summary>
    ///     ビデオエリアデザインを表現するクラスです。
    /// </summary>
    [DataContract]
    public class VideoAreaDesign
    {
        /// <summary>
        ///     Gets or sets the output.
        /// </summary>
        [DataMember]
        public int Output { get; set; }

        /// <summary>
        ///     Gets or sets the width of the display area.
        /// </summary>
        [DataMember]
        public int VideoAreaWidth { get; set; }

        /// <summary>
        ///     Gets or sets the height of the display area.
        /// </summary>
        [DataMember]
        public int VideoAreaHeight { get; set; }

        /// <summary>
        ///     VideoBoard area's BackgorundColor
        /// </summary>
        [DataMember]
        public Color VideoAreaBackgroundColor { get; set; }

        /// <summary>
        ///     Gets or sets the video windows.
        /// </summary>
        [DataMember]
        public VideoWindow[] VideoWindows { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is p in p.
        /// </summary>
        [DataMember]
        public bool IsPinP { get; set; }

        /// <summary>
        ///     Designのコンストラクタ
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="videoAreaWidth">Width of the display area.</param>
        /// <param name="videoAreaHeight">Height of the display area.</param>
        /// <param name="videoAreaBackgroundColor">VideoAreaBackgroundColor.</param>
        /// <param name="videoWindows">The video windows.</param>
        public VideoAreaDesign(int output, int videoAreaWidth, int videoAreaHeight, Color videoAreaBackgroundColor, VideoWindow[] videoWindows, bool isPinP)
        {
            // No argument is checked here: zero or negative sizes and a null window array are
            // stored as given. DataContractSerializer does not run this constructor when
            // deserializing, so any rule added here would not hold for loaded instances.
            Output = output;
            VideoAreaWidth = videoAreaWidth;
            VideoAreaHeight = videoAreaHeight;
            VideoAreaBackgroundColor = videoAreaBackgroundColor;
            // The array is stored by reference, so later changes to the caller's array show up in
            // this design.
            VideoWindows = videoWindows;
            IsPinP = isPinP;
        }
    }
}
