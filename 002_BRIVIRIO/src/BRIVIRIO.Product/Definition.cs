using System;
using System.ComponentModel;

namespace BRIVIRIO.Product
{
    #region● Struct/Enum
    #region ◇解像度
    /// <summary>解像度(ResolutionType)定義</summary>
    public enum ResolutionType
    {
        /// <summary>
        /// Members carry no explicit values, so each number is its position and Auto is 0, the
        /// default. Inserting or reordering a member shifts every later number and changes what any
        /// integer saved earlier decodes to.
        /// </summary>
        [Description("Auto")] Auto,                            // 自動

        [Description("VGA_60")] VGA_60,                        // 正規 60.00Hz
        [Description("SVGA_60")] SVGA_60,                      // 正規 60.32Hz
        [Description("XGA_60")] XGA_60,                        // 正規 60.00Hz
        [Description("1280x768_60")] WXGA_60_1280_768,         // 正規 60.00Hz
        [Description("1280x800_60")] WXGA_60_1280_800,         // 正規 59.91Hz
        [Description("Quad_VGA_60")] Quad_VGA_60,              // 正規 60.00Hz
        [Description("1280x1024_60")] SXGA_60,                 // 正規 60.02Hz
        [Description("1360x768_60")] WXGA_60_1360_768,         // 正規 60.02Hz
        [Description("1366x768_60")] WXGA_60_1366_768,         // 正規 59.79Hz
        /// <summary>
        /// Description text must be matched exactly, including suffixes such as "(R-Blank)". The
        /// display strings mix names like "UXGA_60" with plain sizes like "1600x900_60".
        /// </summary>
        [Description("1400x1050_60(R-Blank)")] SXGA_PLUS_60,   // 正規 59.98Hz
        [Description("1440x900_60(R-Blank)")] WXGA_PLUS_60,    // 正規 59.89Hz
        [Description("1600x900_60(R-Blank)")] WXGA_PLUS_PLUS_60,// 正規 59.99Hz
        [Description("UXGA_60")] UXGA_60,                      // 正規 60.00Hz
        [Description("1680x1050_60(R-Blank)")] WSXGA_PLUS_60,  // 正規 59.88Hz
        [Description("VWSXGA_60")] VESAHD_60,                  // 正規 59.94Hz
        [Description("WUXGA_60(R-Blank)")] WUXGA_60,           // 正規 59.93Hz
        [Description("2048x1152_60(R-Blank)")] QWXGA_60,       // 正規 59.90Hz
        [Description("2560x1440_60(R-Blank)")] WQHD_60,        // 正規 59.95Hz
        [Description("WQXGA_60(R-Blank)")] WQXGA_60,           // 正規 59.87Hz
        [Description("480p_59")] HD480p_59,                    // 正規 59.94Hz
        [Description("576p_50")]HD576p_50,                     // 正規 50.00Hz
        [Description("720p_50")]HD720p_50,                     // 正規 50.00Hz
        [Description("720p_59")]HD720p_59,                     // 正規 59.00Hz
        [Description("720p_59.94")]HD720p_59_94,               // 正規 59.94Hz
        [Description("720p_60")]HD720p_60,                     // 正規 60.00Hz
        [Description("1080i_50")]HD1080i_50,                   // 正規 50.00Hz
        [Description("1080i_59")]HD1080i_59,                   // 正規 59.00Hz
        [Description("1080i_59.94")]HD1080i_59_94,             // 正規 59.94Hz
        [Description("1080i_60")]HD1080i_60,                   // 正規 60.00Hz

        [Description("HD1080p_50")]HD1080p_50,                 // 正規 50.00Hz
        [Description("HD1080p_59")]HD1080p_59,                 // 正規 59.00Hz
        [Description("HD1080p_59_94")]HD1080p_59_94,           // 正規 59.94Hz
        [Description("HD1080p_60")]HD1080p_60,                 // 正規 60.00Hz
        [Description("2048x1080p_24")]HD2048_24,               // 正規 24.00Hz
        [Description("2048x1080p_25")]HD2048_25,               // 正規 25.00Hz
        [Description("2048x1080p_30")]HD2048_30,               // 正規 30.00Hz
        [Description("2048x1080p_50")]HD2048_50,               // 正規 50.00Hz
        [Description("2048x1080p_60")]HD2048_60,               // 正規 60.00Hz
        [Description("2160p_23")]HD2160p_23,                   // 正規 23.974f
        [Description("2160p_24")]HD2160p_24,                   // 正規  24.00Hz
        [Description("2160p_25")]HD2160p_25,                   // 正規  25.00Hz
        [Description("2160p_29")]HD2160p_29,                   // 正規 29.97f
        [Description("2160p_30")]HD2160p_30,                   // 正規  30.00Hz
        [Description("2160p_50")]HD2160p_50,                   // 正規  50.00Hz
        /// <summary>
        /// The Description reads "2160p_60" while the member name ends in 59. A lookup by
        /// Description text therefore finds this member under "2160p_60".
        /// </summary>
        [Description("2160p_60")]HD2160p_59,                   // 正規  59.94Hz
        /// <summary>
        /// The number ending each 4096-wide name matches the number in its Description. For
        /// example, HD2160p_4096_29 is "2160p_4096x29".
        /// </summary>
        [Description("2160p_4096x23")]HD2160p_4096_23,
        [Description("2160p_4096x24")]HD2160p_4096_24,
        [Description("2160p_4096x25")]HD2160p_4096_25,
        [Description("2160p_4096x29")]HD2160p_4096_29,
        [Description("2160p_4096x30")]HD2160p_4096_30,
        [Description("2160p_4096x50")]HD2160p_4096_50,
        [Description("2160p_4096x59")]HD2160p_4096_59,
    }
    #endregion

    #region ◇繰り返し実行時超過一般
    /// <summary>繰り返し実行時超過一般(RetryOverProcess)定義</summary>
    public enum RetryOverProcess
    {
        /// <summary>
        /// Stop is 0, so an unset RetryOverProcess means stop.
        /// </summary>
        Stop,         // 停止
        Exec,         // 実行
    }
    #endregion

    #region ◇画像回転
    /// <summary>画像回転(Rotate)定義</summary>
    public enum Rotate
    {
        Deg0,     // 0度
        Deg90,    // 90度
        Deg180,   // 180度
        Deg270,   // 270度
        /// <summary>
        /// Deg360 is its own member with value 4, separate from Deg0. A check against Deg0 does not
        /// match Deg360 even though both describe the same orientation.
        /// </summary>
        Deg360,   // 360度
    }
    #endregion

    #region ◇Input Audio Pattern
    /// <summary>Input Audio Pattern(SDIInputAudioPattern)定義</summary>
    public enum SDIInputAudioPattern
    {
        /// <summary>
        /// Each member covers four channels starting at 4 × value + 1. For example, Group9To12 is
        /// 2, and 4 × 2 + 1 = 9.
        /// </summary>
        [Description("1-4")] Group1To4,           // 1-4
        [Description("5-8")] Group5To8,           // 5-8
        [Description("9-12")] Group9To12,         // 9-12
        [Description("13-16")] Group13To16,       // 13-16
    }
    #endregion

    #region ◇Speaker
    /// <summary>Speaker(Speaker)定義</summary>
    public enum Speaker
    {
        /// <summary>
        /// ALL is 0 and is the default. Every single-speaker member comes after the grouped ones.
        /// </summary>
        [Description("All")] ALL,
        [Description("Front L/R")] FRONT_L_R,
        [Description("Rear L/R")] REAR_L_R,
        [Description("Rear L/R Center")] REAR_L_R_CENTER,
        [Description("Front Left")] FRONT_LEFT,
        [Description("Front Right")] FRONT_RIGHT,
        [Description("Low Frequency Effect")] LOW_FREQUENCY_EFFECT,
        [Description("Front Center")] FRONT_CENTER,
        [Description("Rear Left")] REAR_LEFT,
        [Description("Rear Right")] REAR_RIGHT,
        [Description("Rear Left Center")] REAR_LEFT_CENTER,
        [Description("Rear Right Center")] REAR_RIGHT_ENTER,
    }
    #endregion

    #region ◇SpeakerEDIDPattern
    /// <summary>Speaker EDID Pattern(SpeakerEDIDPattern)定義</summary>
    public enum SpeakerEDIDPattern
    {
        [Description("Front Left Right")] Front_Left_Right,
        [Description("Low Frequency Effect")] Low_Frequency_Effect,
        [Description("Front Center")] Front_Center,
        [Description("Rear Left Right")] Rear_Left_Right,
        [Description("Rear Center")] Rear_Center,
        [Description("Front Left Right Center")] Front_Left_Right_Center,
        [Description("Rear Left Right Center")] Rear_Left_Right_Center,
        [Description("Front Left Right Wide")] Front_Left_Right_Wide,
        [Description("Front Left Right High")] Front_Left_Right_High,
        [Description("Top Center")] Top_Center,
        [Description(" Front Center High")] Front_Center_High,
    }
    #endregion
        
    #region ◇Stop Bit Pattern
    /// <summary>Stop Bit Pattern(StopBitPattern)定義</summary>
    public enum StopBitPattern
    {
        /// <summary>
        /// The numeric value is one less than the stop-bit count. Bit1 is 0 and Bit2 is 1, so
        /// casting to int does not give the count.
        /// </summary>
        [Description("1 Bit")] Bit1,  // 1-Bit
        [Description("2 Bit")] Bit2,  // 2-Bit
    }
    #endregion

    #region ◇TestPatternMSDPatterns
    /// <summary>Test Pattern(TestPatternMSDPatterns)定義</summary>
    public enum TestPatternMSDPatterns
    {
        /// <summary>
        /// Off is 0, so default(TestPatternMSDPatterns) shows no pattern. Patterns are numbered by
        /// their position after it.
        /// </summary>
        [Description("off")] Off,                                       // off
        [Description("vertical color bar")] VerticalColorBar,           // vertical color bar
        [Description("horizontal color bar")] HorizontalColorBar,       // horizontal color bar
        [Description("vertical gray scale")] VerticalGrayScale,         // vertical gray scale
        [Description("horizontal gray scale")] HorizontalGrayScale,     // horizontal gray scale
        [Description("vertical ramp")] VerticalRamp,                    // vertical ramp
        [Description("horizontal ramp")] HorizontalRamp,                // horizontal ramp
        [Description("white raster 100")] WhiteRaster100,               // white raster 100
        [Description("white raster 50")] WhiteRaster50,                 // white raster 50
        [Description("red raster")] RedRaster,                          // red raster
        [Description("green raster")] GreenRaster,                      // green raster
        [Description("blue raster")] BlueRaster,                        // blue raster
        [Description("cross hatch")] CrossHatch,                        // cross hatch
        [Description("output frame")] OutputFrame,                      // output frame
        [Description("vertical stripe")] VerticalStripe,                // vertical stripe
        [Description("horizontal stripe")] HorizontalStripe,            // horizontal stripe
        [Description("vertical zebra")] VerticalZebra,                  // vertical zebra
        [Description("horizontal zebra")] HorizontalZebra,              // horizontal zebra
    }
    #endregion

    #region ◇Tone
    /// <summary>Tone(Tone)定義</summary>
    public enum Tone
    {
        /// <summary>
        /// Off is 0, so an unset Tone is off. The tones are not ordered by frequency, since 1kHz
        /// comes before 400Hz.
        /// </summary>
        [Description("Off")] Off,         // Off
        [Description("1kHz")] Tone1KHz,   // 1kHz
        [Description("400Hz")] Tone400Hz, // 400Hz
    }
    #endregion

    #region ◇Used Bitmap
    /// <summary>Used Bitmap(UsedBitmap)定義</summary>
    public enum UsedBitmap
    {
        /// <summary>
        /// The bitmap number is the value plus one: Bitmap1 is 0 and Bitmap4 is 3.
        /// </summary>
        Bitmap1,  // bitmap number 1
        Bitmap2,  // bitmap number 2
        Bitmap3,  // bitmap number 3
        Bitmap4,  // bitmap number 4
    }
    #endregion
    #endregion
}
