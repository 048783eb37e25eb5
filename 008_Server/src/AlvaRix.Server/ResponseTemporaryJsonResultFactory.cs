/*
 * Creates a ResponseTemporaryJsonResult from the given repository and web app settings, plus a
 * ResponseTemporaryActionGroupFactory fetched from the dependency container by type; the cast
 * throws InvalidCastException if the container returns another type.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    internal class ResponseTemporaryJsonResultFactory
    {
        public static ResponseTemporaryJsonResult Create(ISolutionDevicesSettingsRepository repository, WebAppSettingList webAppSettings, ProductAndKeyPairsDependencyInstanceContainer dependencyInstanceContainer)
        {
            ResponseTemporaryActionGroupFactory responseTemporaryActionGroupFactory = (ResponseTemporaryActionGroupFactory)dependencyInstanceContainer.GetInstance(typeof(ResponseTemporaryActionGroupFactory));

            return new ResponseTemporaryJsonResult(repository, webAppSettings, responseTemporaryActionGroupFactory);
        }
    }
}
