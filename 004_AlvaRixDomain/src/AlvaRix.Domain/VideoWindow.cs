/*
 * A serializable record of one window of an output in the video area design, holding its size,
 * position, priority, input, no-signal image and port information. Every property is a data member
 * with a public setter, so the data contract serializer writes and reads all of them, including
 * the untyped Ranges and InnerInformations.
 */
using System.Runtime.Serialization;

namespace AlvaRix.Domain
{
    /// <summary>
    ///     ビデオエリアデザインのウィンドウ（出力の一画面）を表現するクラスです。
    /// </summary>
    [DataContract]
    public class VideoWindow
    {
        [DataMember]
        public int Output { get; set; }

        [DataMember]
        public int WindowNumber { get; set; }

        [DataMember]
        public int SizeHorizontal { get; set; }

        [DataMember]
        public int SizeVertical { get; set; }

        [DataMember]
        public int PositionHorizontal { get; set; }

        [DataMember]
        public int PositionVertical { get; set; }

        [DataMember]
        public bool IsPinPWindow { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }

        /// <summary>
        /// Priority is stored as given, and nothing here orders windows by it.
        /// </summary>
        [DataMember]
        public int Priority { get; set; }

        [DataMember]
        public int Input { get; set; }

        [DataMember]
        public int SendingPortNumber { get; set; }

        /// <summary>
        /// The no-signal image is kept as a number and its colour as a string, and neither is
        /// checked here.
        /// </summary>
        [DataMember]
        public int NoSignalImage { get; set; }

        [DataMember]
        public string NoSignalImageColor { get; set; }

        [DataMember]
        public int PortIndex { get; set; }

        /// <summary>
        /// OutputSettingPortInfo is serialized with the window, so its type must also be
        /// serializable by the data contract serializer.
        /// </summary>
        [DataMember]
        public BRIVIRIOJsonPortInfomation OutputSettingPortInfo { get; set; }

        /// <summary>
        ///     位置とサイズの最小値・最大値
        /// </summary>
        [DataMember]
        public object Ranges { get; set; }

        /// <summary>
        ///     ウィンドウ内の画像・文字・枠の情報
        /// </summary>
        [DataMember]
        public object InnerInformations { get; set; }

        /// <summary>
        /// The constructor copies each argument into the property of the same name, and only
        /// innerInformations is optional, defaulting to null. The data contract serializer does not
        /// run this constructor when reading, so deserialized values arrive only through the
        /// setters.
        /// </summary>
        public VideoWindow(int output, int windowNumber, int sizeHorizontal, int sizeVertical, int positionHorizontal, int positionVertical,
            bool isPinPWindow, bool isSelected, int priority, int input, int sendingPortNumber, int noSignalImage, string noSignalImageColor,
            int portIndex, BRIVIRIOJsonPortInfomation outputSettingPortInfo, object ranges, object innerInformations = null)
        {
            Output = output;
            WindowNumber = windowNumber;
            SizeHorizontal = sizeHorizontal;
            SizeVertical = sizeVertical;
            PositionHorizontal = positionHorizontal;
            PositionVertical = positionVertical;
            IsPinPWindow = isPinPWindow;
            IsSelected = isSelected;
            Priority = priority;
            Input = input;
            SendingPortNumber = sendingPortNumber;
            NoSignalImage = noSignalImage;
            NoSignalImageColor = noSignalImageColor;
            PortIndex = portIndex;
            OutputSettingPortInfo = outputSettingPortInfo;
            Ranges = ranges;
            InnerInformations = innerInformations;
        }
    }
}
