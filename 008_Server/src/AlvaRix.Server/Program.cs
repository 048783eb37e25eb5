/*
 * Wires up the desktop side of the server. ApplicationInitializer builds the shared WebAppObject,
 * hands it to two API controllers, stores the chosen port in user settings and prepares a dummy
 * bitmap body. ConfigurationFormStarter then uses that object to assemble the configuration
 * controller and show the modal configuration form. Two factories build the option connector query
 * and the solution file service. In the file service, the device read and write starters ask for
 * OK/Cancel confirmation before running the progress-bar starters they extend.
 */
using AlvaRix.Server.Properties;
using System.Threading;
using PelviVo.Forms;
using AlvaRix.Application;
using AlvaRix.Infrastructure;
using AlvaRix.Domain;
using System;
using System.Windows.Forms;

namespace AlvaRix.Server
{
    static class ApplicationInitializer
    {
        /// <summary>
        /// Static and shared by every step of Initialize; a second Initialize call replaces it.
        /// </summary>
        private static WebAppObject WebAppObject { get; set; }
        private static Mutex Mutex { get; set; }
        /// <summary>
        /// CreateWebAppObject must run before the registration and port steps, because both read
        /// WebAppObject.
        /// </summary>
        public static WebAppObject Initialize(int port)
        {
            IfNeededSetDestinationDirectory();
            CreateWebAppObject();
            RegisterWebAppObjectToWebAPIController();
            SetServerPort(port);
            IfNeededWriteAndShowVersionEventCollectedInfoFile();
            InitDummyBitmap();
            return WebAppObject;
        }
        private static void IfNeededSetDestinationDirectory()
        {
            // Only a null value is replaced; after it is saved, later runs keep the stored
            // directory.
            if (Settings.Default.DestinationDirectory == null)
            {
                Settings.Default.DestinationDirectory = ProgramFolder.ApplicationDirectory;
                Settings.Default.Save();
            }
        }

        private static void CreateWebAppObject()
        {
            var createor = new WebAppObjectCreator();
            WebAppObject = createor.Create();
        }

        private static void RegisterWebAppObjectToWebAPIController()
        {
            URLEncodedAPIController.SetWebAppObject(WebAppObject);
            APIPayload2Controller.SetWebAppObject(WebAppObject);
        }

        /// <summary>
        /// Writes the port into the repository's current user settings object and then persists it
        /// through the repository.
        /// </summary>
        private static void SetServerPort(int port)
        {
            var userSettingsRepository = WebAppObject.UserSettingsRepository;
            var userSettings = userSettingsRepository.GetUserSettings();
            userSettings.LocalhostServerPort = port;
            userSettingsRepository.Save();
        }

        private static bool TryRegisterPort(string applicationName, int port)
        {
            var isSave = false;
            var mutexName = string.Join(",", applicationName, port);
            Mutex = new Mutex(true, mutexName, out isSave);
            if (!isSave)
            {
                Mutex.Close();
                port = port + 1;
                return TryRegisterPort(applicationName, port);
            }
            return true;
        }

        private static void IfNeededWriteAndShowVersionEventCollectedInfoFile()
        {
            var file = new VersionEventCollectedInfoFile();
        }

        
        
        private static void InitDummyBitmap()
        {
            var bitmapBodyReader = new DummyBitmapBodyReader();
            // Gives the dummy bitmap request its body reader once, at startup, through a static
            // initializer.
            DummyBitmapRequest.InitDummyBody(bitmapBodyReader);
        }
    }

    class ConfigurationFormStarter
    {
        /// <summary>
        /// ShowDialog is modal, so Start returns only after the configuration form closes. The
        /// server start and shutdown actions are not called here; they are handed to the browser
        /// settings service.
        /// </summary>
        public void Start(WebAppObject webAppObject, Action startServerAction, Action shutdownAction)
        {
            var controller = GetConfigurationController(webAppObject, startServerAction, shutdownAction);
            var message = GetConfigurationFormMessage();
            var configForm = new ConfigurationForm(controller, webAppObject.Firmwares, message);
            configForm.ShowDialog();
        }

        /// <summary>
        /// One reader per starter, shared by the connector query and the pattern query below.
        /// </summary>
        private OptionConnectorsReader OptionConnectorsReader { get; set; } = new OptionConnectorsReader();

        /// <summary>
        /// Every device-facing service here is built over
        /// webAppObject.SolutionDevicesSettingsRepository, and the user settings service over its
        /// UserSettingsRepository; all of them are then passed to a single controller.
        /// </summary>
        private ConfigurationController GetConfigurationController(WebAppObject webAppObject, Action startServerAction, Action shutdownAction)
        {
            var deviceIDListService = new DeviceIDListService(webAppObject.SolutionDevicesSettingsRepository);
            var deviceQuery = new DeviceQuery(webAppObject.SolutionDevicesSettingsRepository);
            var deviceUpdater = new DeviceUpdater(webAppObject.SolutionDevicesSettingsRepository);

            var connectorsQuery =
                new OptionConnectorInformationGroupQuery(
                    webAppObject.SolutionDevicesSettingsRepository,
                    OptionConnectorsReader);
            var patternQuery =
                new OptionPatternInformationGroupQuery(
                    webAppObject.SolutionDevicesSettingsRepository,
                    OptionConnectorsReader);
            var optionConnectorGroupQuery = OptionConnectorGroupQueryFactory.Creatte(webAppObject);
            var solutionFileService = SolutionFileServiceFactory.Create(webAppObject);

            var userSettingsService =
                new UserSettingsService(webAppObject.UserSettingsRepository, null);
            var deviceSettingsBrowserService =
                new DeviceSettingsBrowserService(
                    userSettingsService,
                    startServerAction,
                    shutdownAction);

            // Built with its own default client and loader instead of anything taken from
            // webAppObject.
            var productInitialPropertiesDirectoryService = ProductInitialPropertiesDirectoryService.Create();

            var controller = new ConfigurationController(
                deviceIDListService, 
                deviceQuery, 
                deviceUpdater,
                connectorsQuery, 
                patternQuery, 
                optionConnectorGroupQuery,
                solutionFileService,
                userSettingsService,
                deviceSettingsBrowserService,
                productInitialPropertiesDirectoryService);
            return controller;
        }

        private ConfigurationFormMessage GetConfigurationFormMessage()
        {
            // Argument order follows the ConfigurationFormMessage constructor: system name, load
            // message, save message, load error, illegal value.
            var message = 
                new ConfigurationFormMessage(
                    Resources.SystemName,
                    Resources.CompleteLoadMessage,
                    Resources.CompleteSaveMessage,
                    Resources.LoadFileError,
                    Resources.IllegalValue
                );
            return message;
        }
    }

    class OptionConnectorGroupQueryFactory
    {
        public static OptionConnectorGroupQuery Creatte(WebAppObject webAppObject)
        {

            var deviceQuery = new DeviceQuery(webAppObject.SolutionDevicesSettingsRepository);
            // The container returns an object looked up by type; the explicit cast throws
            // InvalidCastException if it holds a different type.
            var optionServiceFactory = (OptionServiceFactory)webAppObject.ProductAndKeyPairsDependencyInstanceContainer.GetInstance(typeof(OptionServiceFactory));
            var optionConnectorGroupQuery = new OptionConnectorGroupQuery(deviceQuery, optionServiceFactory);

            return optionConnectorGroupQuery;
        }
    }

    class SolutionFileServiceFactory
    {
        /// <summary>
        /// Used as the message box body text, while the system name resource becomes the title bar
        /// caption.
        /// </summary>
        const string ConfirmWriteToDeviceCaption = "Do you want to apply settings to device from file?";
        const string ConfirmReadFromDeviceCaption = "read settings from device before save file.Is that OK?";
        public static SolutionFileService Create(WebAppObject webAppObject)
        {
            var writeStarter = GetWriteToDeviceStarter(webAppObject);
            var readStarter = GetReadFromDeviceStarter(webAppObject);
            return new SolutionFileService(webAppObject.SolutionDevicesSettingsRepository, webAppObject.WebAppSettings, writeStarter, readStarter);
        }

        private static ConfirmableWithProgressBarWriteToDeviceStarter GetWriteToDeviceStarter(WebAppObject webAppObject)
        {
            var writeToDeviceAction = WriteToDeviceActionFactory.Create(webAppObject);
            // The lambda defers the dialog, so a confirmation box appears on each write start and
            // not when the starter is created.
            var writeStarter = new ConfirmableWithProgressBarWriteToDeviceStarter(writeToDeviceAction, () => 
                MessageBox.Show(ConfirmWriteToDeviceCaption, Properties.Resources.SystemName, MessageBoxButtons.OKCancel));
            return writeStarter;
        }

        private static ConfirmableWithProgressBarReadFromDeviceStarter GetReadFromDeviceStarter(WebAppObject webAppObject)
        {
            // The video area design service is fetched by type from the product-and-key
            // dependencies and passed into the read action with the repository and dispatcher.
            var dependency = (VideoAreaDesignService)webAppObject.GetProductAndKeyPairsDependency(typeof(VideoAreaDesignService));
            var action = new ReadFromDeviceAction(webAppObject.SolutionDevicesSettingsRepository, webAppObject.Dispatcher, dependency);
            var starter = new ConfirmableWithProgressBarReadFromDeviceStarter(action, () =>
                MessageBox.Show(ConfirmReadFromDeviceCaption, Properties.Resources.SystemName, MessageBoxButtons.OKCancel));
            return starter;
        }


    }

    /// <summary>
    /// Puts an OK/Cancel confirmation in front of the progress-bar read.
    /// </summary>
    class ConfirmableWithProgressBarReadFromDeviceStarter : WithProgressBarReadFromDeviceStarter
    {
        private Func<DialogResult> ConfirmDialogFunc { get; set; }

        public ConfirmableWithProgressBarReadFromDeviceStarter(ReadFromDeviceAction readFromDeviceAction, Func<DialogResult> confirmDialogFunc) : base(readFromDeviceAction)
        {
            ConfirmDialogFunc = confirmDialogFunc;
        }

        public override void StartReadfromDevice(string id)
        {
            var result = ConfirmDialogFunc();
            // Any result other than OK, including Cancel or closing the box, returns before a
            // progress bar process is started.
            if (result != DialogResult.OK)
            {
                return;
            }

            base.StartReadfromDevice(id);
        }


    }

    /// <summary>
    /// Puts an OK/Cancel confirmation in front of the progress-bar write.
    /// </summary>
    class ConfirmableWithProgressBarWriteToDeviceStarter : WithProgressBarWriteToDeviceStarter
    {
        private Func<DialogResult> ConfirmDialogFunc { get; set; }

        public ConfirmableWithProgressBarWriteToDeviceStarter(WriteToDeviceAction writeToDeviceAction, Func<DialogResult> confirmDialogFunc) : base(writeToDeviceAction)
        {
            ConfirmDialogFunc = confirmDialogFunc;
        }

        public override void StartWriteToDevice(string id)
        {
            // The write and its progress bar start only when the user picks OK.
            var result = ConfirmDialogFunc();
            if (result != DialogResult.OK)
            {
                return;
            }

            base.StartWriteToDevice(id);
        }
    }
}
