/*
 * Gives the video area designer settings and updates them.
 */
namespace AlvaRix.Domain
{
    public interface IVideoAreaDesignerSettingsRepository
    {
        VideoAreaDesignerSettings GetVideoAreaDesignerSettings();
        void Update(VideoAreaDesignerSettings videoAreaDesignerSettings);
    }
}
