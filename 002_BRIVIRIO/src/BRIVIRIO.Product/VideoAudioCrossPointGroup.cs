namespace BRIVIRIO.Product
{
    /// <summary>
    /// ビデオ-オーディオ・クロスポイント設定群
    /// </summary>
    public class VideoAudioCrossPointGroup
    {
        public CrossPointGroup VideoCrossPoints { get; private set; }

        public CrossPointGroup AudioCrossPoints { get; private set; }

        /// <summary>
        /// Both groups are stored as passed. Neither is copied or checked for null.
        /// </summary>
        public VideoAudioCrossPointGroup(CrossPointGroup videoCrossPoints, CrossPointGroup audioCrossPoints)
        {
            VideoCrossPoints = videoCrossPoints;
            AudioCrossPoints = audioCrossPoints;
        }
    }
}
