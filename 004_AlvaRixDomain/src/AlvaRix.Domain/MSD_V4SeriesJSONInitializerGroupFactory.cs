/*
 * Builds the set of JSON initializers for the device series keyed "MSD-V4". Create walks a fixed
 * sequence of setting categories, and each category method appends one initializer per property
 * JSON path, pairing the path with an init pattern object. Every initializer goes through
 * AddIDKJSONInitializer, which hands it the fetcher's GetPortIndex and GetJson as delegates. The
 * fetcher passed to the constructor is the only state, and everything here shares it. Most paths
 * are literal strings; control command paths are instead asked from the fetcher each time Create
 * runs.
 */
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    /// <summary>
    /// Key returns the constant "MSD-V4" on every read, so it does not depend on the fetcher or on
    /// whether Create has run.
    /// </summary>
    internal class MSD_V4SeriesJSONInitializerGroupFactory : IJSONInitializerGroupFactory
    {
        /// <summary>
        /// Set once by the constructor and never replaced. It is used in two ways: Create calls it
        /// directly (GetDefaultJson, GetPropertyNames), and its methods are handed to initializers
        /// as delegates.
        /// </summary>
        private ModelSeriesJSONFetcher JSONFetcher { get; set; }

        public string Key { get => "MSD-V4"; }

        /// <summary>
        /// Only stores the fetcher. There is no null check and nothing is fetched here, so a bad
        /// fetcher shows up only when Create first uses it.
        /// </summary>
        public MSD_V4SeriesJSONInitializerGroupFactory(ModelSeriesJSONFetcher modelSeriesJSONFetcher)
        {
            JSONFetcher = modelSeriesJSONFetcher;
        }

        /// <summary>
        /// Each call builds a new list, so two calls never share one list. The order of the
        /// category calls below is the order of entries in the list handed to the group. Within
        /// each category the order is the order of the Add calls. The target-typed new at the end
        /// constructs an IDKJSONInitializerGroup from that list.
        /// </summary>
        public IDKJSONInitializerGroup Create()
        {
            List<IDKJSONInitializer> jsonInitializers = new();
            AddIDKJSONInitializersOfCrossPoint(jsonInitializers);
            AddIDKJSONInitializersOfOutputImage(jsonInitializers);
            AddIDKJSONInitializersOfOutputSettings(jsonInitializers);
            AddIDKJSONInitializersOfInputImage(jsonInitializers);
            AddIDKJSONInitializersOfInputSetting(jsonInitializers);
            AddIDKJSONInitializersOfInputTiming(jsonInitializers);
            AddIDKJSONInitializersOfAutoSwitching(jsonInitializers);
            AddIDKJSONInitializersOfPictureAdjustment(jsonInitializers);
            AddIDKJSONInitializersOfOutputAudioSettings(jsonInitializers);
            AddIDKJSONInitializersOfInputAudioSettings(jsonInitializers);
            AddIDKJSONInitializersOfEDIDSettings(jsonInitializers);
            AddIDKJSONInitializersOfRS232CSettings(jsonInitializers);
            AddIDKJSONInitializersOfLANSettings(jsonInitializers);
            AddIDKJSONInitializersOfControlCommand(jsonInitializers);
            AddIDKJSONInitializersOfUserPreset(jsonInitializers);
            AddIDKJSONInitializersOfBitmap(jsonInitializers);
            AddIDKJSONInitializersOfPowerOnSettings(jsonInitializers);
            AddIDKJSONInitializersOfSystemSettings(jsonInitializers);
            return new(jsonInitializers);
        }

        /// <summary>
        /// GetPortIndex and GetJson are passed as method groups, not called. No port index or JSON
        /// is read while building the list; each initializer gets the means to read them through
        /// this factory's fetcher.
        /// </summary>
        private void AddIDKJSONInitializer(List<IDKJSONInitializer> list, string url, IDKJSONInitPattern pattern)
        {
            list.Add(IDKJSONInitializer.CreateFromIDKJSONInitPattern(url, pattern, JSONFetcher.GetPortIndex, JSONFetcher.GetJson));
        }
        private void AddIDKJSONInitializersOfCrossPoint(List<IDKJSONInitializer> list)
        {
            // Both standby_mode and switching_mode use IDKJSONInitPattern1 and differ only in the
            // number given to Create, 1 versus 0.
            AddIDKJSONInitializer(list, "property/crosspoint/standby_mode.json", IDKJSONInitPattern1.Create(1));
            AddIDKJSONInitializer(list, "property/crosspoint/switching_mode.json", IDKJSONInitPattern1.Create(0));
            AddIDKJSONInitializer(list, "property/crosspoint/channel_select.json", IDKJSONInitPatternChannelSelect.Create());
            AddIDKJSONInitializer(list, "property/crosspoint/button_lock.json", IDKJSONInitPatternButtonLock.Create());
            // This is the only literal-path entry whose pattern argument is read from the fetcher
            // during Create. GetDefaultJson runs at once, so the pattern receives the default JSON
            // for name_edit as it stands when Create is called.
            AddIDKJSONInitializer(list, "property/crosspoint/name_edit.json", IDKJSONInitPatternNameEdit.Create(JSONFetcher.GetDefaultJson("property/crosspoint/name_edit.json")));
        }

        private void AddIDKJSONInitializersOfOutputImage(List<IDKJSONInitializer> list)
        {
            // Output image settings mix port patterns, colour, a test pattern menu and
            // position/size/crop patterns. position and crop share
            // IDKJSONInitPatternPositionAndCrop.
            AddIDKJSONInitializer(list, "property/outputimage/resolution.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputimage/aspect_ratio.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputimage/background_color.json", IDKJSONInitPatternColor.Create(0));
            AddIDKJSONInitializer(list, "property/outputimage/test_pattern.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("TestPattern", "Scroll", 0, 0));
            AddIDKJSONInitializer(list, "property/outputimage/image_position.json", IDKJSONInitPatternPositionAndCrop.Create());
            // The size pattern gets a function of the index instead of a fixed number. Even
            // indexes give 10000 and odd ones give 2000, so i = 0 gives 10000, i = 1 gives 2000
            // and i = 4 gives 10000. Compare the input image size, which passes a flat 10000.
            AddIDKJSONInitializer(list, "property/outputimage/image_size.json", IDKJSONInitPatternSize.Create(i => i % 2 == 0 ? 10000 : 2000));
            AddIDKJSONInitializer(list, "property/outputimage/image_crop.json", IDKJSONInitPatternPositionAndCrop.Create());
            AddIDKJSONInitializer(list, "property/outputimage/pinp_window_display.json", IDKJSONInitPatternPort.Create(0));
            // The display pattern receives four delegates rather than values. GetPosition, GetSize
            // and GetCrop read the same three output image paths registered above on each call,
            // and GetResolution comes straight from the fetcher.
            AddIDKJSONInitializer(list, "property/outputimage/output_image_disp.json", IDKJSONInitPatternOutputImageDisp.Create(JSONFetcher.GetResolution, GetPosition, GetSize, GetCrop));
        }

        private void AddIDKJSONInitializersOfOutputSettings(List<IDKJSONInitializer> list)
        {
            // Output settings are mostly IDKJSONInitPatternPort with a per-property number. The
            // numbers are passed through to Create as given.
            AddIDKJSONInitializer(list, "property/outputsettings/output_signal.json", IDKJSONInitPatternPort.Create(1));
            AddIDKJSONInitializer(list, "property/outputsettings/video_mute.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputsettings/follow_sink_edid.json", IDKJSONInitPatternPort.Create(1));
            // no_signal_output and hdcp_retry use the menu-or-value pattern with a menu name, the
            // "Count" name and two numbers, here both 0.
            AddIDKJSONInitializer(list, "property/outputsettings/no_signal_output.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 0, 0));
            AddIDKJSONInitializer(list, "property/outputsettings/hdcp_output_mode.json", IDKJSONInitPatternPort.Create(3));
            AddIDKJSONInitializer(list, "property/outputsettings/hdcp_retry.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("Retry", "Count", 0, 0));
            AddIDKJSONInitializer(list, "property/outputsettings/output_signal_equalization.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputsettings/signal_format.json", IDKJSONInitPatternPort.Create(3));

            AddIDKJSONInitializer(list, "property/outputsettings/deep_color.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputsettings/edid_err_output_mode.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputsettings/cec_connection.json", IDKJSONInitPatternPort.Create(0));
            // Same "OffOn"/"Count" pair as no_signal_output, but the last number is 2 instead of
            // 0.
            AddIDKJSONInitializer(list, "property/outputsettings/hotplug_off_mask.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 0, 2));
            AddIDKJSONInitializer(list, "property/outputsettings/no_signal_image.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputsettings/video_switching_effect.json", IDKJSONInitPatternPort.Create(0));
            // switching_effect_speed is a plain value pattern with 350.
            AddIDKJSONInitializer(list, "property/outputsettings/switching_effect_speed.json", IDKJSONInitPatternValue.Create(350));
            AddIDKJSONInitializer(list, "property/outputsettings/wipe_effect_color.json", IDKJSONInitPatternColor.Create(0));
        }

        private void AddIDKJSONInitializersOfInputImage(List<IDKJSONInitializer> list)
        {
            // Input image reuses the output image pattern types. Its size is fixed at 10000 for
            // every index, whereas the output image size alternates by index.
            AddIDKJSONInitializer(list, "property/inputimage/aspect_ratio.json", IDKJSONInitPatternPort.Create(2));
            AddIDKJSONInitializer(list, "property/inputimage/aspect_ratio_control.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/inputimage/overscan.json", IDKJSONInitPatternValue.Create(100));
            AddIDKJSONInitializer(list, "property/inputimage/image_position.json", IDKJSONInitPatternPositionAndCrop.Create());
            AddIDKJSONInitializer(list, "property/inputimage/image_size.json", IDKJSONInitPatternSize.Create(10000));
            AddIDKJSONInitializer(list, "property/inputimage/image_crop.json", IDKJSONInitPatternPositionAndCrop.Create());
        }

        private void AddIDKJSONInitializersOfInputSetting(List<IDKJSONInitializer> list)
        {
            // The menu-or-value pattern here gets 1 and 10000 as its two numbers, unlike the 0/0
            // used for the output settings.
            AddIDKJSONInitializer(list, "property/inputsettings/no_input_monitoring.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 1, 10000));
            AddIDKJSONInitializer(list, "property/inputsettings/hdcp_input_mode.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/inputsettings/input_signal_equalization.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/inputsettings/interruption_detection.json", IDKJSONInitPatternPort.Create(0));
            // signal_setting_mode takes two menu names, "Mode" and "Aspect", with no numbers.
            AddIDKJSONInitializer(list, "property/inputsettings/signal_setting_mode.json", IDKJSONInitPatternItemMenues.Create("Mode", "Aspect"));
        }

        private void AddIDKJSONInitializersOfInputTiming(List<IDKJSONInitializer> list)
        {
            // Both input timing properties reuse the position/crop pattern with no arguments.
            AddIDKJSONInitializer(list, "property/inputtiming/start_position.json", IDKJSONInitPatternPositionAndCrop.Create());
            AddIDKJSONInitializer(list, "property/inputtiming/active.json", IDKJSONInitPatternPositionAndCrop.Create());
        }

        private void AddIDKJSONInitializersOfAutoSwitching(List<IDKJSONInitializer> list)
        {
            // The on and off priority lists both use the enumerable menu pattern over "InputPort".
            AddIDKJSONInitializer(list, "property/autoswitching/signal_on_priority.json", IDKJSONInitPatternEnumerableMenu.Create("InputPort"));
            AddIDKJSONInitializer(list, "property/autoswitching/signal_off_priority.json", IDKJSONInitPatternEnumerableMenu.Create("InputPort"));
            AddIDKJSONInitializer(list, "property/autoswitching/ignoring_duration.json", IDKJSONInitPatternValue.Create(0));
            AddIDKJSONInitializer(list, "property/autoswitching/switching_mode.json", IDKJSONInitPatternPort.Create(0));
        }

        private void AddIDKJSONInitializersOfPictureAdjustment(List<IDKJSONInitializer> list)
        {
            AddIDKJSONInitializer(list, "property/pictureadjustment/input_sharpness.json", IDKJSONInitPatternValue.Create(0));
            AddIDKJSONInitializer(list, "property/pictureadjustment/input_brightness.json", IDKJSONInitPatternValue.Create(100));
            // Contrast uses IDKJSONInitPatternColor.CreateLinkOn with 100 rather than a plain
            // value pattern; output contrast does the same.
            AddIDKJSONInitializer(list, "property/pictureadjustment/input_contrast.json", IDKJSONInitPatternColor.CreateLinkOn(100));
            AddIDKJSONInitializer(list, "property/pictureadjustment/input_hue.json", IDKJSONInitPatternValue.Create(0));
            AddIDKJSONInitializer(list, "property/pictureadjustment/input_saturation.json", IDKJSONInitPatternValue.Create(100));
            AddIDKJSONInitializer(list, "property/pictureadjustment/output_brightness.json", IDKJSONInitPatternValue.Create(100));
            AddIDKJSONInitializer(list, "property/pictureadjustment/output_contrast.json", IDKJSONInitPatternColor.CreateLinkOn(100));
            AddIDKJSONInitializer(list, "property/pictureadjustment/output_ganmma.json", IDKJSONInitPatternValue.Create(10));
        }

        private void AddIDKJSONInitializersOfOutputAudioSettings(List<IDKJSONInitializer> list)
        {
            // Output audio settings are port and value patterns, except test_tone, which takes the
            // two menu names "TestTone" and "ToneSpeaker".
            AddIDKJSONInitializer(list, "property/outputaudiosettings/output_signal.json", IDKJSONInitPatternPort.Create(1));
            AddIDKJSONInitializer(list, "property/outputaudiosettings/output_level.json", IDKJSONInitPatternValue.Create(0));
            AddIDKJSONInitializer(list, "property/outputaudiosettings/mute.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputaudiosettings/lip_sync.json", IDKJSONInitPatternValue.Create(0));
            AddIDKJSONInitializer(list, "property/outputaudiosettings/sampling_frequency.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputaudiosettings/downmix.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputaudiosettings/output_priority.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/outputaudiosettings/test_tone.json", IDKJSONInitPatternItemMenues.Create("TestTone", "ToneSpeaker"));
            AddIDKJSONInitializer(list, "property/outputaudiosettings/analog_output.json", IDKJSONInitPatternPort.Create(0));
        }

        private void AddIDKJSONInitializersOfInputAudioSettings(List<IDKJSONInitializer> list)
        {
            // Input audio settings use port patterns for signal and wait, and value patterns with
            // 0 for level offset and lip sync.
            AddIDKJSONInitializer(list, "property/inputaudiosettings/input_signal.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/inputaudiosettings/input_level_offset.json", IDKJSONInitPatternValue.Create(0));
            AddIDKJSONInitializer(list, "property/inputaudiosettings/lip_sync.json", IDKJSONInitPatternValue.Create(0));
            AddIDKJSONInitializer(list, "property/inputaudiosettings/audio_stable_wait.json", IDKJSONInitPatternPort.Create(1));
        }

        private void AddIDKJSONInitializersOfEDIDSettings(List<IDKJSONInitializer> list)
        {
            AddIDKJSONInitializer(list, "property/edidsettings/edid_selection.json", IDKJSONInitPatternPort.Create(0));
            // EDID settings use port patterns. audio_format and speaker_configuration have their
            // own argument-free patterns.
            AddIDKJSONInitializer(list, "property/edidsettings/resolution.json", IDKJSONInitPatternPort.Create(24));
            AddIDKJSONInitializer(list, "property/edidsettings/edid_signal_format.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/edidsettings/frame_rate.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/edidsettings/edid_deep_color.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/edidsettings/audio_format.json", IDKJSONInitPatternAudioFormat.Create());
            AddIDKJSONInitializer(list, "property/edidsettings/speaker_configuration.json", IDKJSONInitPatternSpeakerConfiguration.Create());
        }

        private void AddIDKJSONInitializersOfRS232CSettings(List<IDKJSONInitializer> list)
        {
            // RS-232C settings are port patterns. baud_rate gets 1 and the rest get 0.
            AddIDKJSONInitializer(list, "property/rs232csettings/baud_rate.json", IDKJSONInitPatternPort.Create(1));
            AddIDKJSONInitializer(list, "property/rs232csettings/data_bit_length.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/rs232csettings/parity.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/rs232csettings/stop_bit.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/rs232csettings/communication_mode.json", IDKJSONInitPatternPort.Create(0));
        }

        private void AddIDKJSONInitializersOfLANSettings(List<IDKJSONInitializer> list)
        {
            // ip_address, subnet_mask and gateway share IDKJSONInitPatternAddress, told apart only
            // by the "ip", "subnet" or "gateway" string.
            AddIDKJSONInitializer(list, "property/lansettings/lan_communication_mode.json", IDKJSONInitPatternLANCommunication.Create());
            AddIDKJSONInitializer(list, "property/lansettings/lan_port_number.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/lansettings/ip_address.json", IDKJSONInitPatternAddress.Create("ip"));
            AddIDKJSONInitializer(list, "property/lansettings/subnet_mask.json", IDKJSONInitPatternAddress.Create("subnet"));
            AddIDKJSONInitializer(list, "property/lansettings/gateway.json", IDKJSONInitPatternAddress.Create("gateway"));
        }

        private void AddIDKJSONInitializersOfControlCommand(List<IDKJSONInitializer> list)
        {
            // These paths are not fixed. Each loop asks the fetcher for the property names of one
            // category and adds one initializer per name returned, in the order returned. All
            // names of one category are added before the next category is queried. An empty result
            // adds nothing, and a name returned twice is added twice. Each initializer gets a new
            // pattern from its own Create call.
            foreach (string url in JSONFetcher.GetPropertyNames("CommandEdit"))
            {
                AddIDKJSONInitializer(list, url, IDKJSONInitPatternControlCommand.Create());
            }
            foreach (string url in JSONFetcher.GetPropertyNames("ReplyCommand"))
            {
                AddIDKJSONInitializer(list, url, IDKJSONInitPatternReplyCommand.Create());
            }
            foreach (string url in JSONFetcher.GetPropertyNames("CommandLink"))
            {
                AddIDKJSONInitializer(list, url, IDKJSONInitPatternCommandLink.Create());
            }
            foreach (string url in JSONFetcher.GetPropertyNames("BlinkingIlluminate"))
            {
                // Names under "BlinkingIlluminate" are paired with
                // IDKJSONInitPatternCommandExcuteButton.
                AddIDKJSONInitializer(list, url, IDKJSONInitPatternCommandExcuteButton.Create());
            }
        }

        private void AddIDKJSONInitializersOfUserPreset(List<IDKJSONInitializer> list)
        {
            // User preset entries each have a dedicated argument-free pattern.
            AddIDKJSONInitializer(list, "property/userpreset/edit_cross_point.json", IDKJSONInitPatternEditCrossPoint.Create());
            AddIDKJSONInitializer(list, "property/userpreset/startup.json", IDKJSONInitPatternFunctionStartup.Create());
        }

        private void AddIDKJSONInitializersOfBitmap(List<IDKJSONInitializer> list)
        {
            // bitmap_output and start_up_bitmap are port patterns with 0. aspect_ratio and
            // image_position share IDKJSONInitPatternBitmapItemMenu.
            AddIDKJSONInitializer(list, "property/bitmap/bitmap_output.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/bitmap/background_color.json", IDKJSONInitPatternBitmapBackgroundColor.Create());
            AddIDKJSONInitializer(list, "property/bitmap/aspect_ratio.json", IDKJSONInitPatternBitmapItemMenu.Create());
            AddIDKJSONInitializer(list, "property/bitmap/image_position.json", IDKJSONInitPatternBitmapItemMenu.Create());
            AddIDKJSONInitializer(list, "property/bitmap/input_assign.json", IDKJSONInitPatternBitmapInputAssign.Create());
            AddIDKJSONInitializer(list, "property/bitmap/start_up_bitmap.json", IDKJSONInitPatternPort.Create(0));
        }

        private void AddIDKJSONInitializersOfPowerOnSettings(List<IDKJSONInitializer> list)
        {
            // start_up_mode and button_lock are port patterns with 0. function_cmd_exe has its own
            // pattern.
            AddIDKJSONInitializer(list, "property/poweronsettings/start_up_mode.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/poweronsettings/function_cmd_exe.json", IDKJSONInitPatternFunctionCmdExe.Create());
            AddIDKJSONInitializer(list, "property/poweronsettings/button_lock.json", IDKJSONInitPatternPort.Create(0));
        }

        private void AddIDKJSONInitializersOfSystemSettings(List<IDKJSONInitializer> list)
        {
            // System settings come last in Create, so their initializers end the list.
            AddIDKJSONInitializer(list, "property/systemsettings/switching_mode.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/systemsettings/window_input.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/systemsettings/button_lock_target.json", IDKJSONInitPatternButtonLockTarget.Create());
            AddIDKJSONInitializer(list, "property/systemsettings/beep_sound.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/systemsettings/alarm.json", IDKJSONInitPatternPort.Create(1));
            AddIDKJSONInitializer(list, "property/systemsettings/advanced_menu.json", IDKJSONInitPatternPort.Create(0));
            AddIDKJSONInitializer(list, "property/systemsettings/power_save_mode.json", IDKJSONInitPatternPort.Create(1));
            AddIDKJSONInitializer(list, "property/systemsettings/button_hold_time.json", IDKJSONInitPatternButtonHoldTime.Create());
            // auto_reload uses the "OffOn"/"Count" menu-or-value pattern with 1 and 5.
            AddIDKJSONInitializer(list, "property/systemsettings/auto_reload.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 1, 5));
            AddIDKJSONInitializer(list, "property/systemsettings/function_assign.json", IDKJSONInitPatternFunctionAsssign.Create());
        }

        /// <summary>
        /// Used as a delegate by the output image display pattern. Each call reads the output image
        /// position JSON afresh through the fetcher and returns it as object, with no caching here.
        /// </summary>
        private object GetPosition()
        {
            return JSONFetcher.GetJson("property/outputimage/image_position.json");
        }
        /// <summary>
        /// Like GetPosition, but for the output image size JSON.
        /// </summary>
        private object GetSize()
        {
            return JSONFetcher.GetJson("property/outputimage/image_size.json");
        }

        /// <summary>
        /// Like GetPosition, but for the output image crop JSON.
        /// </summary>
        private object GetCrop()
        {
            return JSONFetcher.GetJson("property/outputimage/image_crop.json");
        }
    }
}
