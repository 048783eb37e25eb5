/*
 * Reads a device's current state into its stored settings. Handle looks the device up by id in the
 * repository's settings, builds a DeviceDataLoader around the shared dispatcher and video-area
 * design service, and loads into the device's ProductModelUnit while reporting to the progress
 * client. A device communication failure closes the progress form and propagates. Any other
 * exception closes the form and is written to the console, and the read still finishes by applying
 * the saved dummy bitmap and stamping the read time.
 */
using System;
using BRIVIRIO.Product;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using BRIVIRIOFlux;

namespace AlvaRix.Server
{
    public class ReadFromDeviceAction : IReadFromDeviceAction
    {
        private ISolutionDevicesSettingsRepository Repository { get; set; }

        private DummyBitmapApplier DummyBitmapApplier { get; set; } = new DummyBitmapApplier();

        private BRIVIRIOFlux.Dispatcher Dispatcher { get; set; }

        private VideoAreaDesignService VideoAreaDesignService { get; set; }

        public ReadFromDeviceAction(ISolutionDevicesSettingsRepository repository, BRIVIRIOFlux.Dispatcher dispatcher, VideoAreaDesignService videoAreaDesignService)
        {
            this.Repository = repository;
            this.Dispatcher = dispatcher;
            VideoAreaDesignService = videoAreaDesignService;
        }

        public void Handle(string id, IProgressBarFormProcessClient progressBarClient)
        {
            SolutionDevicesSettings solutionDevicesSettings = this.Repository.GetSolutionDevicesSettings();
            Device device = solutionDevicesSettings.Devices.Search(id);

            VersionInformation versionInformation = null;

            ProductModelUnit productModelUnit = device.DeviceSettings;
            DeviceDataLoader loader = DeviceDataLoader.Create(device, Dispatcher, VideoAreaDesignService);

            try
            {
                loader.Load(productModelUnit, progressBarClient);
            }
            catch (Exception ex)
            {
                // The form is closed for both kinds of failure, before the rethrow or the log, so
                // it is not left open.
                progressBarClient.CloseForm();
                if (ex is FailedDeviceCommunicationException)
                {
                    // A bare throw keeps the original stack trace; on this path the dummy bitmap
                    // and read time are not updated.
                    throw;
                }
                else
                {
                    System.Console.WriteLine(ex.Message);
                }
            }

            IfNeededApplyDummyBitmap(device);
            device.UpdateReadExecutionTime(System.DateTime.Now);
        }

        private bool ValidateProduct(Device device, out VersionInformation versionInformation)
        {
            DeviceProductValidater validater = new DeviceProductValidater();
            return validater.Validate(device, out versionInformation);
        }

        private void IfNeededApplyDummyBitmap(Device device)
        {
            DummyBitmapApplier.ApplyFromSaveInfo(device);
        }
    }
}
