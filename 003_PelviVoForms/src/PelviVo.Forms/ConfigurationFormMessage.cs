namespace PelviVo.Forms
{
    /// <summary>
    /// Read-only after construction: the system name plus the texts for a completed or failed file
    /// load or save.
    /// </summary>
    public class ConfigurationFormMessage
    {
        public string SystemName { get; private set; }
        public string CompleteLoadFileMessage { get; private set; }
        public string CompleteSaveFileMessage { get; private set; }
        public string ErrorLoadFileMessage { get; private set; }
        public string ErrorSaveFileMessage { get; private set; }

        public ConfigurationFormMessage(string systemName, string completeLoadFileMessage, string completeSaveFileMessage, string errorLoadFileMessage, string errorSaveFileMessage)
        {
            SystemName = systemName;
            CompleteLoadFileMessage = completeLoadFileMessage;
            CompleteSaveFileMessage = completeSaveFileMessage;
            ErrorLoadFileMessage = errorLoadFileMessage;
            ErrorSaveFileMessage = errorSaveFileMessage;
        }
    }
}
