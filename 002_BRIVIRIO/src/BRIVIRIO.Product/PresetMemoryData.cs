/*
 * Holds a preset-memory snapshot: resolution and test pattern as PatternValues, rotation, mirror,
 * contrast, brightness, mute, audio level, and the video-wall size and start position. ToString
 * renders these as a three-section text report with CRLF line endings. PresetMemoryDataCreator
 * builds a snapshot from raw integers. CreateObject unpacks a positional object array and passes
 * it to Create. Create looks up resolution and test pattern in pattern lists and converts the
 * other values directly.
 */
using System;
using BRIVIRIOFlux;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// プリセットメモリデータ
    /// </summary>
    public class PresetMemoryData : IPatternValue
    {
        public string Name { get; private set; }

        public PatternValue Resolution { get; private set; }

        public PatternValue TestPattern { get; private set; }

        public Rotate Rotate { get; private set; }

        public Mirror Mirror { get; private set; }

        /// <summary>
        /// RGB色調
        /// </summary>
        public RGBColor Contrast { get; private set; }

        /// <summary>
        /// 明るさ
        /// </summary>
        public int Brightness { get; private set; }

        public bool Mute { get; private set; }

        /// <summary>
        /// 出力レベル
        /// Mute/UnMute設定した時に復帰する値
        /// </summary>
        public int AudioOutput { get; private set; }

        public VideoSize Size { get; private set; }

        public VideoPosition Start { get; private set; }

        public PresetMemoryData(string name, PatternValue resolution, PatternValue testPattern, Rotate rotate, Mirror mirror, RGBColor contrast, int brightness, bool mute, int audioOutput, VideoSize size, VideoPosition start)
        {
            Name = name;
            Resolution = resolution;
            TestPattern = testPattern;
            Rotate = rotate;
            Mirror = mirror;
            Contrast = contrast;
            Brightness = brightness;
            Mute = mute;
            AudioOutput = audioOutput;
            Size = size;
            Start = start;
        }

        public override string ToString()
        {
            // Each label is padded to 15 characters before the colon. For example, "ROTATE" gets 9
            // trailing spaces, so every value starts in column 16.
            string header1 = "[ OUTPUT TIMING ]\r\n";
            // The resolution shows its Type while the test pattern shows its Name. Either one
            // throws if it is null.
            string resolution = "RESOLUTION".PadRight(15) + ":" + Resolution.Type + "\r\n";
            string rotate = "ROTATE".PadRight(15) + ":" + RotateExtension.ToCellString(Rotate) + "\r\n";
            string mirror = "MIRROR".PadRight(15) + ":" + MirrorExtensiton.ToCellString(Mirror) + "\r\n";
            string contrast = "CONTRAST".PadRight(15) + ":" + Contrast.ToString() + "\r\n";
            // Brightness is shown with a % suffix, and the audio level later with a dB suffix.
            string brightness = "BRIGHTNESS".PadRight(15) + ":" + Brightness.ToString() + "%\r\n";
            string testPattern = "TEST PATTERN".PadRight(15) + ":" + TestPattern.Name + "\r\n";

            string header2 = "[ VIDEO WALL ]\r\n";
            string videoSize = "H/V SIZE".PadRight(15) + ":" + Size.ToString() + "\r\n";
            string videoPosition = "H/V POSITION".PadRight(15) + ":" + Start.ToString() + "\r\n";

            string header3 = "[ AUDIO ]\r\n";
            string audioOutput = "LEVEL".PadRight(15) + ":" + AudioOutput.ToString() + "dB\r\n";
            // Mute is shown as ON or OFF rather than as the raw boolean.
            string muteFlag = "MUTE".PadRight(15) + ":" + (Mute ? "ON" : "OFF") + "\r\n";


            // A blank line separates the sections, and the report ends after the MUTE line with no
            // trailing blank line.
            return header1 + resolution + rotate + mirror + contrast + brightness + testPattern + "\r\n"
                + header2 + videoSize + videoPosition + "\r\n"
                + header3 + audioOutput + muteFlag;
        }
    }

    internal class PresetMemoryDataCreator : ICreator
    {
        public string Key
        {
            get
            {
                // Fixed key string returned by Key.
                return "PresetMemoryData";
            }
        }

        /// <summary>
        /// Create uses this list to turn a raw resolution value into a PatternValue through
        /// GetPatternValue.
        /// </summary>
        private PatternValueList OutResolutionList { get; set; }

        private PatternValueList TestPatternList { get; set; }

        /// <summary>
        /// The enum casts are unchecked, so a rotate or mirror value outside the enum is kept as it
        /// is. Only muteValue 1 means muted, so for example 2 or -1 gives false. Brightness and the
        /// audio level are passed through unchanged.
        /// </summary>
        public PresetMemoryData Create(string name, int outResolutionMode, int outResolution, int testPatternValue, int rotateValue,
            int mirrorValue, int contrastRed, int contrastGreen, int contrastBlue, int brightness, int muteValue, int audioOutput,
            int horizontalSize, int verticalSize, int horizontalStart, int verticalStart)
        {
            // Both lookups go through PatternValueList.GetPatternValue with the raw setting value.
            PatternValue resolutionPatternValue = this.OutResolutionList.GetPatternValue(outResolution);
            PatternValue testPattern = this.TestPatternList.GetPatternValue(testPatternValue);
            // 回転設定値をEnumに変換
            Rotate rotate = (Rotate)rotateValue;

            // 反転設定値をEnumに変換
            Mirror mirror = (Mirror)mirrorValue;

            // コントラスト
            RGBColor contrast = new RGBColor(contrastRed, contrastGreen, contrastBlue);

            // ミュート設定
            bool mute = muteValue == 1;

            // サイズ
            VideoSize size = new VideoSize(horizontalSize, verticalSize);

            // 始点
            VideoPosition start = new VideoPosition(horizontalStart, verticalStart);

            return new PresetMemoryData(name, resolutionPatternValue, testPattern, rotate, mirror, contrast, brightness, mute,
                audioOutput, size, start);
        }

        /// <summary>
        /// args[0] is not read, and positions 1 to 16 map in order onto Create's parameters, for
        /// example args[3] to outResolution. The array needs at least 17 elements. Each unboxing
        /// cast needs exactly a boxed string or int, or it throws InvalidCastException.
        /// </summary>
        public object CreateObject(params object[] args)
        {
            string name = (string)args[1];
            int outResolutionMode = (int)args[2];
            int outResolution = (int)args[3];
            int testPatternValue = (int)args[4];
            int rotateValue = (int)args[5];
            int mirrorValue = (int)args[6];
            int contrastRed = (int)args[7];
            int contrastGreen = (int)args[8];
            int contrastBlue = (int)args[9];
            int brightness = (int)args[10];
            int muteValue = (int)args[11];
            int audioOutput = (int)args[12];
            int horizontalSize = (int)args[13];
            int verticalSize = (int)args[14];
            int horizontalStart = (int)args[15];
            int verticalStart = (int)args[16];
            PresetMemoryData presetMemoryData = this.Create(name, outResolutionMode, outResolution, testPatternValue, rotateValue, mirrorValue, contrastRed, contrastGreen, contrastBlue, brightness, muteValue, audioOutput, horizontalSize, verticalSize, horizontalStart, verticalStart);
            return presetMemoryData;
        }
    }
}
