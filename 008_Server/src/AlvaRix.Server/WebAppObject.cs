/*
 * Holds the shared services that WebAppObjectCreator builds at startup and hands them to the
 * controllers' SetWebAppObject methods. Most members are fixed by the constructor, but the
 * firmware list, the event register and the group service have public setters and can be replaced
 * later. It also resolves product-specific dependencies from its instance container. It builds the
 * entity groups the value handlers need, and each call gives a new group over the same shared
 * objects.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using BRIVIRIOFlux;
using System;

namespace AlvaRix.Server
{
    internal class WebAppObject
    {
        public Dispatcher Dispatcher { get;private set; }

        public ProductModelUnitCreatable ProductModelUnitFactory { get; private set; }

        public ISolutionDevicesSettingsRepository SolutionDevicesSettingsRepository { get; private set; }

        public IUserSettingsRepository UserSettingsRepository { get; private set; }

        public IVideoAreaDesignerSettingsRepository VideoAreaDesignerSettingsRepository { get; private set; }

        public WebAppSettingList WebAppSettings { get; private set; }

        /// <summary>
        /// Publicly settable, unlike most members, so any code holding this object can swap the
        /// list after construction.
        /// </summary>
        public FirmwareList Firmwares { get; set; }

        public ProductAndKeyPairsDependencyInstanceContainer ProductAndKeyPairsDependencyInstanceContainer { get; private set; }

        public SolutionDevicesSettingsEventRegister SolutionDevicesSettingsEventRegister { get; set; }

        public ProductModelUnitGroupService ProductModelUnitGroupService { get; set; }


        public WebAppObject(Dispatcher dispatcher, ProductModelUnitCreatable productModelUnitFactory, ISolutionDevicesSettingsRepository solutionDevicesSettingsRepository, IUserSettingsRepository userSettingsRepository, IVideoAreaDesignerSettingsRepository videoAreaDesignerSettingsRepository, WebAppSettingList webAppSettings, FirmwareList firmwares, ProductAndKeyPairsDependencyInstanceContainer productAndKeyPairsDependencyInstanceContainer, SolutionDevicesSettingsEventRegister solutionDevicesSettingsEventRegister, ProductModelUnitGroupService productModelUnitGroupService)
        {
            this.Dispatcher = dispatcher;
            this.ProductModelUnitFactory = productModelUnitFactory;
            this.SolutionDevicesSettingsRepository = solutionDevicesSettingsRepository;
            this.UserSettingsRepository = userSettingsRepository;
            this.VideoAreaDesignerSettingsRepository = videoAreaDesignerSettingsRepository;
            this.WebAppSettings = webAppSettings;
            this.Firmwares = firmwares;
            this.ProductAndKeyPairsDependencyInstanceContainer = productAndKeyPairsDependencyInstanceContainer;
            this.SolutionDevicesSettingsEventRegister = solutionDevicesSettingsEventRegister;
            this.ProductModelUnitGroupService = productModelUnitGroupService;
        }

        public IProductAndKeyPairsDependency GetProductAndKeyPairsDependency(Type type)
        {
            // Returns the container's instance as the interface type. Callers cast it to the
            // concrete type they asked for, and a mismatch throws InvalidCastException at their
            // cast.
            return this.ProductAndKeyPairsDependencyInstanceContainer.GetInstance(type);
        }

        public SetValueWebApiEntityGroup ToSetValueWebApiEntityGroup()
        {
            // Both group builders pass the same four objects in the same order: settings
            // repository, dispatcher, web app settings and video area designer settings
            // repository.
            var group = new SetValueWebApiEntityGroup(this.SolutionDevicesSettingsRepository, this.Dispatcher, this.WebAppSettings, this.VideoAreaDesignerSettingsRepository);
            return group;
        }

        public GetValueWebApiRequestEntityGroup ToGetValueWebApiRequestEntityGroup()
        {
            var group = new GetValueWebApiRequestEntityGroup(this.SolutionDevicesSettingsRepository, this.Dispatcher, this.WebAppSettings, this.VideoAreaDesignerSettingsRepository);
            return group;
        }
    }
}
