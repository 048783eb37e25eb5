/*
 * Builds one video area design per pair of ports on a device, reading its layout values from the
 * device settings. Create looks up nine settings by position in TargetProperties, takes the port
 * count from the first port type, and gets resolutions from the factory supplied through
 * SetResolutionPixelGroupFactory. Each area holds a full window and a picture-in-picture window
 * built from the same settings.
 */
using System.Collections.Generic;
using System.Drawing;

namespace AlvaRix.Domain
{
    internal partial class MSD_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        private BRIVIRIOResolutionPixelGroupFactory ResolutionPixelGroupFactory { get; set; }

        public string Key
        {
            get
            {
                return "MSD-V";
            }
        }

        public VideoAreaDesignGroup Create(Device device)
        {
            var deviceSettings = device.DeviceSettings;
            // The settings are read by index, so these positions must stay in step with the order
            // of TargetProperties.
            var vertical = deviceSettings.GetValueFromProprtyName(this.TargetProperties[0]);
            var backgroundColor = deviceSettings.GetValueFromProprtyName(this.TargetProperties[1]);
            var backgroundWidth = deviceSettings.GetValueFromProprtyName(this.TargetProperties[2]);
            var backgroundHeight = deviceSettings.GetValueFromProprtyName(this.TargetProperties[3]);
            var rectVert = deviceSettings.GetValueFromProprtyName(this.TargetProperties[4]);
            var portType = deviceSettings.GetValueFromProprtyName(this.TargetProperties[5]);
            var rectLeft = deviceSettings.GetValueFromProprtyName(this.TargetProperties[6]);
            var rectTop = deviceSettings.GetValueFromProprtyName(this.TargetProperties[7]);
            var isBorderVisible = deviceSettings.GetValueFromProprtyName(this.TargetProperties[8]);

            // Only the first port type's ports are counted, even if the setting holds more than
            // one.
            int portCount = portType.PortType[0].Port.Count;

            var resolutionPixelGroup = this.ResolutionPixelGroupFactory.Create(deviceSettings);

            var videoAreaDesigns = new List<VideoAreaDesign>();

            // The loop runs portCount / 2 times: 4 ports give i = 0 and 1, 5 ports also give two
            // areas, and 0 or 1 port gives an empty group.
            for (var i = 0; i <= portCount / 2 - 1; i++)
            {
                // Width and height for this area come from the resolution group, chosen by the
                // vertical setting and the area index.
                ResolutionPixel resolutionPixel = this.SearchResolutionPixel(vertical, i, resolutionPixelGroup);
                var width = resolutionPixel.Horizontal;
                var height = resolutionPixel.Vertical;

                Color backgroundColorPixel = this.ExractBackgroundColor(backgroundColor, i);
                var pinpNo = i + 1;
                // Each area takes two consecutive window ids: for i = 1 the full window is 2 and
                // the picture-in-picture window is 3.
                var fullVideoId = i * 2;
                var pinpVideoId = fullVideoId + 1;
                // For i = 0 the names are "out1a" and "pinp1".
                var outName = "out" + pinpNo + "a";
                var pinpOutName = "pinp" + pinpNo;

                // The two windows differ only in the second argument, their id and their output
                // name.
                VideoWindow fullVideoWindow = this.CreateVideoWindow(pinpNo,
                    1,
                    backgroundWidth,
                    backgroundHeight,
                    rectVert,
                    fullVideoId,
                    rectLeft,
                    rectTop,
                    backgroundColor,
                    outName,
                    device.SendingBitmapBodyGroup,
                    isBorderVisible);

                VideoWindow pinpVideoWindow = this.CreateVideoWindow(pinpNo,
                    2,
                    backgroundWidth,
                    backgroundHeight,
                    rectVert,
                    pinpVideoId,
                    rectLeft,
                    rectTop,
                    backgroundColor,
                    pinpOutName,
                    device.SendingBitmapBodyGroup,
                    isBorderVisible);

                VideoWindow[] videoWindows = { fullVideoWindow, pinpVideoWindow };

                var videoAreaDesign = new VideoAreaDesign(pinpNo,
                    width,
                    height,
                    backgroundColorPixel,
                    videoWindows, true);

                videoAreaDesigns.Add(videoAreaDesign);
            }

            return new VideoAreaDesignGroup(videoAreaDesigns);
        }

        public void SetResolutionPixelGroupFactory(BRIVIRIOResolutionPixelGroupFactory resolutionPixelGroupFactory)
        {
            this.ResolutionPixelGroupFactory = resolutionPixelGroupFactory;
        }
    }
}
