/*
 * Declares the operations the forms use to read and change a device's configuration, to load and
 * save its file, and to run a localhost server. Connector and pattern data is looked up per model.
 * Loading and saving report back through optional callbacks.
 */
using AlvaRix.Domain;
using System;

namespace PelviVo.Forms
{
    public interface IConfigurationController
    {
        Device GetDevice();

        int GetLocalhostServerPort();

        OptionConnectorKeyGroup GetOptionConnectorInformationGroup(string model);

        OptionPatternInformationGroup GetOptionPatternInformationGroup(string model);

        OptionConnectorGroup GetOptionConnectors();

        void ChangeNameOfDevice(string name);

        void ChangeTargetFirmwareOfDevice(string model, string version);

        /// <summary>
        /// Both callbacks default to null, so a caller may pass either one, both or neither.
        /// </summary>
        void LoadFileOfDevice(Action completeSaveAction = null, Action errorAction = null);

        void SaveFileOfDevice(Action completeSaveAction = null, Action errorAction = null);

        void ChangePortOfLocalhost(decimal port);

        void OpenBrowserForDeviceSettings(string model, string version, OptionConnectorGroup optionConnectors = null);

        void StartServer();
    }
}
