/*
 * Groups two settings repositories, a Dispatcher and a web app setting list into one object, so
 * these entities travel together as a single value; the constructor sets every property.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;

namespace AlvaRix.Server
{
    internal class SetValueWebApiEntityGroup
    {
        #region 프로퍼티

        public ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get; private set; }
        public Dispatcher Dispatcher { get; private set; }
        public WebAppSettingList WebAppSettings { get; private set; }
        public IVideoAreaDesignerSettingsRepository VideoAreaDesignerSettingsRepository { get; private set; }
        #endregion


        #region 생성자

        /// <summary>
        /// Assigns the four arguments to their properties in the order given, without validation,
        /// so null values are kept as they are; the private setters prevent reassignment afterward.
        /// </summary>
        public SetValueWebApiEntityGroup(ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, Dispatcher dispatcher, WebAppSettingList webAppSettings, IVideoAreaDesignerSettingsRepository videoAreaDesignerSettingsRepository)
        {
            SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
            Dispatcher = dispatcher;
            WebAppSettings = webAppSettings;
            VideoAreaDesignerSettingsRepository = videoAreaDesignerSettingsRepository;
        }

        #endregion
    }
}
