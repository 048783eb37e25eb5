/*
 * Builds, for one device model series, a fixed list of initializers, each pairing a property JSON
 * path with an init pattern that sets up that property. Create fills a fresh list section by
 * section in a fixed order and wraps it in an IDKJSONInitializerGroup. Every entry goes through
 * AddIDKJSONInitializer, which also hands it the fetcher's GetPortIndex and GetJson methods as
 * delegates. The one fetcher given to the constructor is shared by all entries. The
 * control-command section and name_edit query that fetcher while the list is being built; other
 * lookups wait until an initializer calls its delegates.
 */
using System.Collections.Generic;

namespace AlvaRix.Domain {
	/// <summary>
	/// Returns a new initializer group on each Create call; nothing is cached between calls.
	/// </summary>
	class ICP_VSeriesJSONInitializerGroupFactory : IJSONInitializerGroupFactory {
		/// <summary>
		/// Shared by every initializer this factory builds; it is set only in the constructor and
		/// is never checked for null here.
		/// </summary>
		ModelSeriesJSONFetcher JSONFetcher { get; set; }

		/// <summary>
		/// A constant string exposed through IJSONInitializerGroupFactory; it is the only
		/// model-specific value this factory reports about itself.
		/// </summary>
		public string Key {
			get {
				return "ICP-V4";
			}
		}

		/// <summary>
		/// Stores the fetcher as given. Nothing is fetched here, so a fetcher that is not ready yet
		/// only fails later, inside Create.
		/// </summary>
		public ICP_VSeriesJSONInitializerGroupFactory(ModelSeriesJSONFetcher modelSeriesJSONFetcher) {
			JSONFetcher = modelSeriesJSONFetcher; 
		}

		/// <summary>
		/// The sections run in the order below, so the resulting group's order is fixed except for
		/// the control-command part. That part's length depends on how many property names the
		/// fetcher returns at the time of the call. Each call allocates a new list, so groups from
		/// separate calls share no list, though they share the same fetcher.
		/// </summary>
		public IDKJSONInitializerGroup Create() {
			List<IDKJSONInitializer> initializers = new List<IDKJSONInitializer>();
			AddIDKJSONInitializersOfCrossPoint(initializers);
			AddIDKJSONInitializersOfOutputImage(initializers);
			AddIDKJSONInitializersOfOutputSettings(initializers);
			AddIDKJSONInitializersOfInputImage(initializers);
			AddIDKJSONInitializersOfInputSetting(initializers);
			AddIDKJSONInitializersOfInputTiming(initializers);
			AddIDKJSONInitializersOfAutoSwitching(initializers);
			AddIDKJSONInitializersOfPictureAdjustment(initializers);
			AddIDKJSONInitializersOfOutputAudioSettings(initializers);
			AddIDKJSONInitializersOfInputAudioSettings(initializers);
			AddIDKJSONInitializersOfEDIDSettings(initializers);
			AddIDKJSONInitializersOfRS232CSettings(initializers);
			AddIDKJSONInitializersOfLANSettings(initializers);
			AddIDKJSONInitializersOfControlCommand(initializers);
			AddIDKJSONInitializersOfUserPreset(initializers);
			AddIDKJSONInitializersOfBitmap(initializers);
			AddIDKJSONInitializersOfPowerOnSettings(initializers);
			AddIDKJSONInitializersOfSystemSettings(initializers);
			return new IDKJSONInitializerGroup(initializers);
		}

		/// <summary>
		/// The method groups JSONFetcher.GetPortIndex and JSONFetcher.GetJson become delegates
		/// bound to the fetcher instance held at this moment. The port lookup and JSON reads happen
		/// only when the created initializer invokes them, not while the list is built.
		/// </summary>
		void AddIDKJSONInitializer(List<IDKJSONInitializer> list, string url, IDKJSONInitPattern pattern) {
			list.Add(IDKJSONInitializer.CreateFromIDKJSONInitPattern(url, pattern, JSONFetcher.GetPortIndex, JSONFetcher.GetJson));
		}

		void AddIDKJSONInitializersOfCrossPoint(List<IDKJSONInitializer> list) {
			// The numeric arguments given to the pattern factories are passed through unchanged;
			// their meaning is defined by each pattern class.
			AddIDKJSONInitializer(list, "property/crosspoint/standby_mode.json", IDKJSONInitPattern1.Create(1));
			AddIDKJSONInitializer(list, "property/crosspoint/switching_mode.json", IDKJSONInitPattern1.Create(0));
			AddIDKJSONInitializer(list, "property/crosspoint/channel_select.json", IDKJSONInitPatternChannelSelectVideoWindow.Create());
			AddIDKJSONInitializer(list, "property/crosspoint/button_lock.json", IDKJSONInitPatternButtonLock.Create());
			// Unlike the entries before it, this reads the default JSON right away, during Create,
			// and passes the result into the pattern. The fetcher must therefore already be able
			// to serve that path when Create runs.
			AddIDKJSONInitializer(list, "property/crosspoint/name_edit.json", IDKJSONInitPatternNameEdit.Create(JSONFetcher.GetDefaultJson("property/crosspoint/name_edit.json")));
		}

		void AddIDKJSONInitializersOfOutputImage(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/outputimage/resolution.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputimage/aspect_ratio.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputimage/background_color.json", IDKJSONInitPatternColor.Create(0));
			// Passes two menu names and two numbers; the same factory is reused below with other
			// names and numbers for several output, input and system settings.
			AddIDKJSONInitializer(list, "property/outputimage/test_pattern.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("TestPattern", "Scroll", 0, 0));
			AddIDKJSONInitializer(list, "property/outputimage/image_position.json", IDKJSONInitPatternPositionAndCrop.Create());
			// The lambda ignores its argument and always yields 5000, so every port gets the same
			// size value; window_image_size below uses the same form with 10000.
			AddIDKJSONInitializer(list, "property/outputimage/image_size.json", IDKJSONInitPatternSize.Create((_) => 5000));
			AddIDKJSONInitializer(list, "property/outputimage/image_crop.json", IDKJSONInitPatternPositionAndCrop.Create());
			AddIDKJSONInitializer(list, "property/outputimage/pinp_window_display.json", IDKJSONInitPatternPort.Create(0));
			// This pattern receives four read delegates instead of fixed values. The resolution
			// comes from the fetcher, and position, size and crop come from GetPosition, GetSize
			// and GetCrop. Those three read the same paths registered just above for
			// image_position, image_size and image_crop, so the path strings here and there must
			// stay identical.
			AddIDKJSONInitializer(list, "property/outputimage/output_image_disp.json", IDKJSONInitPatternOutputImageDisp.CreateVideoWindowPattern(JSONFetcher.GetResolution, GetPosition, GetSize, GetCrop));
			AddIDKJSONInitializer(list, "property/outputimage/window_image_position.json", IDKJSONInitPatternPositionAndCrop.Create());
			AddIDKJSONInitializer(list, "property/outputimage/window_image_size.json", IDKJSONInitPatternSize.Create((_) => 10000));
			AddIDKJSONInitializer(list, "property/outputimage/window_priority.json", IDKJSONInitPatternWindowPriority.Create());
			// Uses the CreateLinkOnAndOnOff variant of the color pattern, while background_color
			// and border_color use plain Create(0).
			AddIDKJSONInitializer(list, "property/outputimage/window_background.json", IDKJSONInitPatternColor.CreateLinkOnAndOnOff(0));
			AddIDKJSONInitializer(list, "property/outputimage/overlay_text_position.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputimage/overlay_text_size.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputimage/border_size.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputimage/border_color.json", IDKJSONInitPatternColor.Create(0));
		}

		void AddIDKJSONInitializersOfOutputSettings(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/outputsettings/output_signal.json", IDKJSONInitPatternPort.Create(1));
			AddIDKJSONInitializer(list, "property/outputsettings/video_mute.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputsettings/follow_sink_edid.json", IDKJSONInitPatternPort.Create(1));
			AddIDKJSONInitializer(list, "property/outputsettings/no_signal_output.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 0, 0));
			AddIDKJSONInitializer(list, "property/outputsettings/hdcp_output_mode.json", IDKJSONInitPatternPort.Create(3));
			AddIDKJSONInitializer(list, "property/outputsettings/hdcp_retry.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("Retry", "Count", 0, 0));
			AddIDKJSONInitializer(list, "property/outputsettings/output_signal_equalization.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputsettings/signal_format.json", IDKJSONInitPatternPort.Create(3));
			AddIDKJSONInitializer(list, "property/outputsettings/deep_color.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputsettings/edid_err_output_mode.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputsettings/cec_connection.json", IDKJSONInitPatternPort.Create(0));
			// Same menu names as no_signal_output but with 2 as the last argument instead of 0.
			AddIDKJSONInitializer(list, "property/outputsettings/hotplug_off_mask.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 0, 2));
			AddIDKJSONInitializer(list, "property/outputsettings/no_signal_image.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputsettings/video_switching_effect.json", IDKJSONInitPatternPort.Create(0));
			// A single value pattern with 350; it is the only Value.Create call in this section.
			AddIDKJSONInitializer(list, "property/outputsettings/switching_effect_speed.json", IDKJSONInitPatternValue.Create(350));
			AddIDKJSONInitializer(list, "property/outputsettings/wipe_effect_color.json", IDKJSONInitPatternColor.Create(0));
		}

		void AddIDKJSONInitializersOfInputImage(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/inputimage/aspect_ratio.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/inputimage/aspect_ratio_control.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/inputimage/overscan.json", IDKJSONInitPatternValue.Create(100));
			AddIDKJSONInitializer(list, "property/inputimage/image_position.json", IDKJSONInitPatternPositionAndCrop.Create());
			// Unlike the output image and window sizes, this passes a plain number, not a
			// function, to IDKJSONInitPatternSize.Create, so a different overload is used.
			AddIDKJSONInitializer(list, "property/inputimage/image_size.json", IDKJSONInitPatternSize.Create(10000));
			AddIDKJSONInitializer(list, "property/inputimage/image_crop.json", IDKJSONInitPatternPositionAndCrop.Create());
		}

		void AddIDKJSONInitializersOfInputSetting(List<IDKJSONInitializer> list) {
			// Same factory as the "OffOn"/"Count" entries elsewhere, here with 1 and 10000 as its
			// numbers.
			AddIDKJSONInitializer(list, "property/inputsettings/no_input_monitoring.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 1, 10000));
			AddIDKJSONInitializer(list, "property/inputsettings/hdcp_input_mode.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/inputsettings/input_signal_equalization.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/inputsettings/interruption_detection.json", IDKJSONInitPatternPort.Create(0));
			// Takes an array of item menu names instead of one name.
			AddIDKJSONInitializer(list, "property/inputsettings/signal_setting_mode.json", IDKJSONInitPatternItemMenues.Create(new string[] { "Mode", "Aspect" }));
		}

		void AddIDKJSONInitializersOfInputTiming(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/inputtiming/start_position.json", IDKJSONInitPatternPositionAndCrop.Create());
			AddIDKJSONInitializer(list, "property/inputtiming/active.json", IDKJSONInitPatternPositionAndCrop.Create());
		}

		void AddIDKJSONInitializersOfAutoSwitching(List<IDKJSONInitializer> list) {
			// Both priority lists use the enumerable-menu pattern keyed by the "InputPort" string.
			AddIDKJSONInitializer(list, "property/autoswitching/signal_on_priority.json", IDKJSONInitPatternEnumerableMenu.Create("InputPort"));
			AddIDKJSONInitializer(list, "property/autoswitching/signal_off_priority.json", IDKJSONInitPatternEnumerableMenu.Create("InputPort"));
			AddIDKJSONInitializer(list, "property/autoswitching/ignoring_duration.json", IDKJSONInitPatternValue.Create(0));
			AddIDKJSONInitializer(list, "property/autoswitching/switching_mode.json", IDKJSONInitPatternPort.Create(0));
		}

		void AddIDKJSONInitializersOfPictureAdjustment(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/pictureadjustment/input_sharpness.json", IDKJSONInitPatternValue.Create(0));
			AddIDKJSONInitializer(list, "property/pictureadjustment/input_brightness.json", IDKJSONInitPatternValue.Create(100));
			// Contrast uses the color pattern's CreateLinkOn variant with 100, while the
			// neighboring brightness and saturation use the plain value pattern with 100.
			AddIDKJSONInitializer(list, "property/pictureadjustment/input_contrast.json", IDKJSONInitPatternColor.CreateLinkOn(100));
			AddIDKJSONInitializer(list, "property/pictureadjustment/input_hue.json", IDKJSONInitPatternValue.Create(0));
			AddIDKJSONInitializer(list, "property/pictureadjustment/input_saturation.json", IDKJSONInitPatternValue.Create(100));
			AddIDKJSONInitializer(list, "property/pictureadjustment/output_brightness.json", IDKJSONInitPatternValue.Create(100));
			// Same choice as input_contrast: the link-on color pattern rather than a plain value.
			AddIDKJSONInitializer(list, "property/pictureadjustment/output_contrast.json", IDKJSONInitPatternColor.CreateLinkOn(100));
			AddIDKJSONInitializer(list, "property/pictureadjustment/output_ganmma.json", IDKJSONInitPatternValue.Create(10));
		}

		void AddIDKJSONInitializersOfOutputAudioSettings(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/outputaudiosettings/output_signal.json", IDKJSONInitPatternPort.Create(1));
			AddIDKJSONInitializer(list, "property/outputaudiosettings/output_level.json", IDKJSONInitPatternValue.Create(0));
			AddIDKJSONInitializer(list, "property/outputaudiosettings/mute.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputaudiosettings/lip_sync.json", IDKJSONInitPatternValue.Create(0));
			AddIDKJSONInitializer(list, "property/outputaudiosettings/sampling_frequency.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputaudiosettings/downmix.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputaudiosettings/output_priority.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/outputaudiosettings/test_tone.json", IDKJSONInitPatternItemMenues.Create(new string[] { "TestTone", "ToneSpeaker" }));
			AddIDKJSONInitializer(list, "property/outputaudiosettings/analog_output.json", IDKJSONInitPatternPort.Create(0));
		}

		void AddIDKJSONInitializersOfInputAudioSettings(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/inputaudiosettings/input_signal.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/inputaudiosettings/input_level_offset.json", IDKJSONInitPatternValue.Create(0));
			AddIDKJSONInitializer(list, "property/inputaudiosettings/lip_sync.json", IDKJSONInitPatternValue.Create(0));
			AddIDKJSONInitializer(list, "property/inputaudiosettings/audio_stable_wait.json", IDKJSONInitPatternPort.Create(1));
		}

		void AddIDKJSONInitializersOfEDIDSettings(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/edidsettings/edid_selection.json", IDKJSONInitPatternPort.Create(0));
			// The only port pattern in this section that is not created with 0.
			AddIDKJSONInitializer(list, "property/edidsettings/resolution.json", IDKJSONInitPatternPort.Create(24));
			AddIDKJSONInitializer(list, "property/edidsettings/edid_signal_format.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/edidsettings/frame_rate.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/edidsettings/edid_deep_color.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/edidsettings/audio_format.json", IDKJSONInitPatternAudioFormat.Create());
			AddIDKJSONInitializer(list, "property/edidsettings/speaker_configuration.json", IDKJSONInitPatternSpeakerConfiguration.Create());
		}

		void AddIDKJSONInitializersOfRS232CSettings(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/rs232csettings/baud_rate.json", IDKJSONInitPatternPort.Create(1));
			AddIDKJSONInitializer(list, "property/rs232csettings/data_bit_length.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/rs232csettings/parity.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/rs232csettings/stop_bit.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/rs232csettings/communication_mode.json", IDKJSONInitPatternPort.Create(0));
		}

		void AddIDKJSONInitializersOfLANSettings(List<IDKJSONInitializer> list) {
			// The LAN communication mode has its own pattern with no arguments, while the port
			// number uses the generic port pattern.
			AddIDKJSONInitializer(list, "property/lansettings/lan_communication_mode.json", IDKJSONInitPatternLANCommunication.Create());
			AddIDKJSONInitializer(list, "property/lansettings/lan_port_number.json", IDKJSONInitPatternPort.Create(0));
			// The address pattern is given a string selecting which field it handles; subnet and
			// gateway use the same factory with other strings.
			AddIDKJSONInitializer(list, "property/lansettings/ip_address.json", IDKJSONInitPatternAddress.Create("ip"));
			AddIDKJSONInitializer(list, "property/lansettings/subnet_mask.json", IDKJSONInitPatternAddress.Create("subnet"));
			AddIDKJSONInitializer(list, "property/lansettings/gateway.json", IDKJSONInitPatternAddress.Create("gateway"));
		}

		void AddIDKJSONInitializersOfControlCommand(List<IDKJSONInitializer> list) {
			// Paths here are not fixed: they come from the fetcher, grouped under the category
			// names passed in. An empty result adds nothing. Every returned name becomes one
			// entry, duplicates included, in the order the fetcher returns them.
			foreach (var url in JSONFetcher.GetPropertyNames("CommandEdit")) {
				AddIDKJSONInitializer(list, url, IDKJSONInitPatternControlCommand.Create());
			}
			// Reply-command properties get their own pattern, built the same way as the
			// command-edit loop above.
			foreach (var url in JSONFetcher.GetPropertyNames("ReplyCommand")) {
				AddIDKJSONInitializer(list, url, IDKJSONInitPatternReplyCommand.Create());
			}
			// Command-link properties get their own pattern, one entry per returned path.
			foreach (var url in JSONFetcher.GetPropertyNames("CommandLink")) {
				AddIDKJSONInitializer(list, url, IDKJSONInitPatternCommandLink.Create());
			}
			// Properties listed under "BlinkingIlluminate" are paired with
			// IDKJSONInitPatternCommandExcuteButton.
			foreach (var url in JSONFetcher.GetPropertyNames("BlinkingIlluminate")) {
				AddIDKJSONInitializer(list, url, IDKJSONInitPatternCommandExcuteButton.Create());
			}
		}

		void AddIDKJSONInitializersOfUserPreset(List<IDKJSONInitializer> list) {
			// Both user preset entries use dedicated patterns that take no arguments.
			AddIDKJSONInitializer(list, "property/userpreset/edit_cross_point.json", IDKJSONInitPatternEditCrossPoint.Create());
			AddIDKJSONInitializer(list, "property/userpreset/startup.json", IDKJSONInitPatternFunctionStartup.Create());
		}

		void AddIDKJSONInitializersOfBitmap(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/bitmap/bitmap_output.json", IDKJSONInitPatternPort.Create(0));
			// Background color, aspect ratio, image position and input assign use bitmap-specific
			// patterns. Only bitmap_output and start_up_bitmap use the generic port pattern.
			AddIDKJSONInitializer(list, "property/bitmap/background_color.json", IDKJSONInitPatternBitmapBackgroundColor.Create());
			AddIDKJSONInitializer(list, "property/bitmap/aspect_ratio.json", IDKJSONInitPatternBitmapItemMenu.Create());
			AddIDKJSONInitializer(list, "property/bitmap/image_position.json", IDKJSONInitPatternBitmapItemMenu.Create());
			AddIDKJSONInitializer(list, "property/bitmap/input_assign.json", IDKJSONInitPatternBitmapInputAssign.Create());
			AddIDKJSONInitializer(list, "property/bitmap/start_up_bitmap.json", IDKJSONInitPatternPort.Create(0));
		}

		void AddIDKJSONInitializersOfPowerOnSettings(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/poweronsettings/start_up_mode.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/poweronsettings/function_cmd_exe.json", IDKJSONInitPatternFunctionCmdExe.Create());
			// A different path from property/crosspoint/button_lock.json, which uses
			// IDKJSONInitPatternButtonLock; this one uses the generic port pattern.
			AddIDKJSONInitializer(list, "property/poweronsettings/button_lock.json", IDKJSONInitPatternPort.Create(0));
		}

		void AddIDKJSONInitializersOfSystemSettings(List<IDKJSONInitializer> list) {
			AddIDKJSONInitializer(list, "property/systemsettings/switching_mode.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/systemsettings/window_input.json", IDKJSONInitPatternPort.Create(0));
			// The button lock target has its own pattern, separate from both button_lock entries.
			AddIDKJSONInitializer(list, "property/systemsettings/button_lock_target.json", IDKJSONInitPatternButtonLockTarget.Create());
			AddIDKJSONInitializer(list, "property/systemsettings/beep_sound.json", IDKJSONInitPatternPort.Create(0));

			AddIDKJSONInitializer(list, "property/systemsettings/alarm.json", IDKJSONInitPatternPort.Create(1));
			AddIDKJSONInitializer(list, "property/systemsettings/advanced_menu.json", IDKJSONInitPatternPort.Create(0));
			AddIDKJSONInitializer(list, "property/systemsettings/power_save_mode.json", IDKJSONInitPatternPort.Create(1));
			// Hold time and function assign use dedicated patterns; auto_reload uses the shared
			// item-or-value menu factory with 1 and 5.
			AddIDKJSONInitializer(list, "property/systemsettings/button_hold_time.json", IDKJSONInitPatternButtonHoldTime.Create());
			AddIDKJSONInitializer(list, "property/systemsettings/auto_reload.json", IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 1, 5));
			AddIDKJSONInitializer(list, "property/systemsettings/function_assign.json", IDKJSONInitPatternFunctionAsssign.Create());
		}


		/// <summary>
		/// Reads the JSON each time it is invoked, so the output_image_disp pattern sees whatever
		/// the fetcher holds when it calls this delegate, not a snapshot taken during Create.
		/// </summary>
		object GetPosition() {
			return JSONFetcher.GetJson("property/outputimage/image_position.json");
		}

		/// <summary>
		/// Deferred read of the output image size JSON, used only by the output_image_disp pattern.
		/// </summary>
		object GetSize() {
			return JSONFetcher.GetJson("property/outputimage/image_size.json");
		}

		/// <summary>
		/// Deferred read of the output image crop JSON, used only by the output_image_disp pattern.
		/// </summary>
		object GetCrop() {
			return JSONFetcher.GetJson("property/outputimage/image_crop.json");
		}
	}
}
