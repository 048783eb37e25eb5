namespace AlvaRix.Domain
{
    public interface IVideoAreaDesignerSettingsRepository
    {
        void Update(VideoAreaDesignerSettings videoAreaDesignerSettings);
    }
}
