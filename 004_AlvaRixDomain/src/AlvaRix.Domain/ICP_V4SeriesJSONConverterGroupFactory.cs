/*
 * Builds the converter group for the "ICP-V4" key. Create fills one list with IDKJSONConverter
 * entries, each pairing a property JSON path (or a name read from the fetcher) with a convert
 * pattern. It then hands that list to a version event group and wraps it in an
 * IDKJSONConverterGroup. Every entry goes through one helper that passes along the shared
 * ModelSeriesJSONFetcher, so patterns and the version step all read from that same fetcher.
 * Several patterns get delegates rather than values, so the JSON they consult is read when the
 * converter runs, not when Create runs.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    /// <summary>
    /// Implements IJSONConverterGroupFactory for one model series, identified by Key; callers get a
    /// fresh group from each Create call.
    /// </summary>
    internal class ICP_V4SeriesJSONConverterGroupFactory : IJSONConverterGroupFactory
    {
        /// <summary>
        /// Fetcher given to the constructor. It is passed into every converter and into the version
        /// step, and the lambdas built below capture it, so it must outlive the returned group.
        /// </summary>
        private ModelSeriesJSONFetcher JSONFetcher { get; set; }

        /// <summary>
        /// Built once in the constructor from Key and reused by every Create call on this instance.
        /// </summary>
        private ForConvetersVersionEventGroup ForConvetersVersionEventGroup { get; set; }

        /// <summary>
        /// Constant series key. The constructor uses it to choose the version event group, so this
        /// value and that group always belong to the same series.
        /// </summary>
        public string Key => "ICP-V4";

        /// <summary>
        /// Keeps the fetcher and resolves the version event group up front, so Create needs no
        /// further lookup by key.
        /// </summary>
        public ICP_V4SeriesJSONConverterGroupFactory(ModelSeriesJSONFetcher modelSeriesJSONFetcher)
        {
            this.JSONFetcher = modelSeriesJSONFetcher;
            // Key is an expression-bodied property returning a constant, so it can be read here
            // before the constructor finishes.
            this.ForConvetersVersionEventGroup = ForConvetersVersionEventGroupFactory.Create(Key);
        }

        /// <summary>
        /// Builds a new list each call, so groups from separate calls share no list. Sections are
        /// appended in the fixed order below, and list order follows that call order. Only after
        /// all eighteen sections are in is the version step applied, so it sees the complete list.
        /// </summary>
        public IDKJSONConverterGroup Create()
        {
            var list = new List<IDKJSONConverter>();
            AddIDKJSONConvertersOfCrossPoint(list);
            AddIDKJSONConvertersOfOutputImage(list);
            AddIDKJSONConvertersOfOutputSettings(list);
            AddIDKJSONConvertersOfInputImage(list);
            AddIDKJSONConvertersOfInputSetting(list);
            AddIDKJSONConvertersOfInputTiming(list);
            AddIDKJSONConvertersOfAutoSwitching(list);
            AddIDKJSONConvertersOfPictureAdjustment(list);
            AddIDKJSONConvertersOfOutputAudioSettings(list);
            AddIDKJSONConvertersOfInputAudioSettings(list);
            AddIDKJSONConvertersOfEDIDSettings(list);
            AddIDKJSONConvertersOfRS232CSettings(list);
            AddIDKJSONConvertersOfLANSettings(list);
            AddIDKJSONConvertersOfControlCommand(list);
            AddIDKJSONConvertersOfUserPreset(list);
            AddIDKJSONConvertersOfBitmap(list);
            AddIDKJSONConvertersOfPowerOnSettings(list);
            AddIDKJSONConvertersOfSystemSettings(list);

            // Runs after every Add call so the version events act on the finished list rather than
            // a partial one.
            ReplaceJSONCoverterInVersion(list);

            // The group wraps the same list instance that the version step just worked on.
            return new IDKJSONConverterGroup(list);
        }

        /// <summary>
        /// Single entry point for adding a converter: the list-side AddIDKJSONConverter extension
        /// receives the URL, the pattern and this instance's fetcher, so section methods never pass
        /// the fetcher themselves.
        /// </summary>
        private void AddIDKJSONConverter(List<IDKJSONConverter> list, string url, IDKJSONConvertPattern pattern)
        {
            list.AddIDKJSONConverter(url, pattern, JSONFetcher);
        }

        /// <summary>
        /// Forwards the list and the fetcher to the group chosen in the constructor; which
        /// converters it touches is decided there.
        /// </summary>
        private void ReplaceJSONCoverterInVersion(List<IDKJSONConverter> list)
        {
            ForConvetersVersionEventGroup.ApplyEventsToConveters(list, JSONFetcher);
        }

        /// <summary>
        /// Cross-point entries. The channel select pattern depends on the current switching mode.
        /// </summary>
        private void AddIDKJSONConvertersOfCrossPoint(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/crosspoint/standby_mode.json", IDKJSONConvertPattern1.Create());
            AddIDKJSONConverter(list, "property/crosspoint/switching_mode.json", IDKJSONConvertPatternItemMenu.Create());
            // Deferred: each call reads Param[0].Current from the "SwitchingMode" JSON at that
            // moment, so a later change in the fetched data is seen without rebuilding the group.
            Func<string> param = () => JSONFetcher.GetJsonFromKey("SwitchingMode").Param[0].Current;
            // The delegate and the int array are handed to the pattern as is; this factory gives
            // the array no other use.
            AddIDKJSONConverter(list, "property/crosspoint/channel_select.json", IDKJSONConvertPatternCrossPoint.Create(param, new int[] { 2, 3, 4 }));
            AddIDKJSONConverter(list, "property/crosspoint/button_lock.json", IDKJSONConvertPatternButtonLock.Create());
            AddIDKJSONConverter(list, "property/crosspoint/name_edit.json", IDKJSONConvertPatternNameEdit.Create());
        }

        /// <summary>
        /// Output image entries. Position and size get delegates for the input mode and image
        /// display JSON plus the resolution method, all read lazily.
        /// </summary>
        private void AddIDKJSONConvertersOfOutputImage(List<IDKJSONConverter> list)
        {
            // Both lambdas return the fetcher's JSON for a fixed key on each call and are shared
            // by the position and size converters below.
            Func<object> GetInputModeFunc = () =>
            {
                return JSONFetcher.GetJsonFromKey("InputMode");
            };
            Func<object> GetImageDispFunc = () =>
            {
                return JSONFetcher.GetJsonFromKey("ImageDisp");
            };

            // Some item-menu entries here pass the port names "pinp1" and "pinp2" to Create while
            // others, such as pinp_window_display, use the parameterless form.
            AddIDKJSONConverter(list, "property/outputimage/resolution.json", IDKJSONConvertPatternItemMenu.Create(new string[] { "pinp1", "pinp2" }));
            AddIDKJSONConverter(list, "property/outputimage/aspect_ratio.json", IDKJSONConvertPatternItemMenu.Create(new string[] { "pinp1", "pinp2" }));
            AddIDKJSONConverter(list, "property/outputimage/background_color.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link", 0, new string[] { "pinp1", "pinp2" }));
            AddIDKJSONConverter(list, "property/outputimage/test_pattern.json", IDKJSONConvertPatternItemMenuOrValueMenu.Create("TestPattern", "Scroll", new string[] { "pinp1", "pinp2" }));
            // JSONFetcher.GetResolution is passed as a method group, so the pattern calls the
            // fetcher itself rather than receiving a resolution value fixed now.
            AddIDKJSONConverter(list, "property/outputimage/image_position.json", IDKJSONConvertPatternPositionHasInputMode.Create(JSONFetcher.GetResolution, GetInputModeFunc, GetImageDispFunc, 100));
            AddIDKJSONConverter(list, "property/outputimage/image_size.json", IDKJSONConvertPatternSizeHasInputMode.Create(JSONFetcher.GetResolution, GetInputModeFunc, GetImageDispFunc, 100));
            AddIDKJSONConverter(list, "property/outputimage/pinp_window_display.json", IDKJSONConvertPatternItemMenu.Create());
            // Window position and size pass 100, the same value the input image section uses for
            // its position, size and crop.
            AddIDKJSONConverter(list, "property/outputimage/window_image_position.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
            AddIDKJSONConverter(list, "property/outputimage/window_image_size.json", IDKJSONConvertPatternSize.Create(100));
            AddIDKJSONConverter(list, "property/outputimage/window_priority.json", IDKJSONConvertPatternWindowPriority.Create("Number"));
            AddIDKJSONConverter(list, "property/outputimage/window_background.json", IDKJSONConvertPatternColorAndLinkAndOnOffMenu.Create(0));
            AddIDKJSONConverter(list, "property/outputimage/overlay_text_position.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputimage/overlay_text_size.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputimage/border_size.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/outputimage/border_color.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link", 0));
            // This path sits directly under property/ rather than the outputimage folder, but it
            // is still added within this section.
            AddIDKJSONConverter(list, "property/image_input_mode.json", IDKJSONConvertPatternInputMode.Create());
        }

        /// <summary>
        /// Output settings entries. The last three share one set of link port numbers looked up
        /// once from port.json.
        /// </summary>
        private void AddIDKJSONConvertersOfOutputSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/outputsettings/output_signal.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/video_mute.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/follow_sink_edid.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/hdbt_long_reach_mode.json", IDKJSONConvertPatternItemMenu.Create());
            // hdcp_retry below also passes "out1b" to CreateOfSpecifyUnusedPort, while
            // hotplug_off_mask uses plain Create with no port names.
            AddIDKJSONConverter(list, "property/outputsettings/no_signal_output.json", IDKJSONConvertPatternItemMenuAndValueMenu.CreateOfSpecifyUnusedPort("OffOn", "Count", new string[] { "out1b" }));
            AddIDKJSONConverter(list, "property/outputsettings/hdcp_output_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/hdcp_retry.json", IDKJSONConvertPatternItemMenuAndValueMenu.CreateOfSpecifyUnusedPort("Retry", "Count", new string[] { "out1b" }));
            AddIDKJSONConverter(list, "property/outputsettings/signal_format.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/deep_color.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/edid_err_output_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/cec_connection.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/hotplug_off_mask.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn", "Count"));

            // Two port groups, each pairing the "a" and "b" names of one output number, passed
            // together as the ports argument.
            var oValue1 = new string[] { "out1a", "out1b" };
            var oValue2 = new string[] { "out2a", "out2b" };
            var ports = new List<string[]>() { oValue1, oValue2 };
            // Evaluated once while Create runs, not deferred, so the three converters below all
            // get the same numbers from port.json as they were at that moment.
            var numbers = JSONFetcher.GetLinkPortNumber(ports, "property/outputsettings/port.json");
            AddIDKJSONConverter(list, "property/outputsettings/no_signal_image.json", IDKJSONConvertPatternItemMenuLink.Create(numbers));
            AddIDKJSONConverter(list, "property/outputsettings/video_switching_effect.json", IDKJSONConvertPatternItemMenuLink.Create(numbers));
            // Same numbers as the two item-menu-link entries above, plus 1, 10 and 0 for the value
            // pattern.
            AddIDKJSONConverter(list, "property/outputsettings/switching_effect_speed.json", IDKJSONConvertPatternValueLink.Create(numbers, 1, 10, 0));
        }

        /// <summary>
        /// Input image entries; position, size and crop all pass 100.
        /// </summary>
        private void AddIDKJSONConvertersOfInputImage(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/inputimage/aspect_ratio.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/inputimage/aspect_ratio_control.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/inputimage/overscan.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/inputimage/image_position.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
            AddIDKJSONConverter(list, "property/inputimage/image_size.json", IDKJSONConvertPatternSize.Create(100));
            AddIDKJSONConverter(list, "property/inputimage/image_crop.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
        }

        /// <summary>
        /// Input setting entries.
        /// </summary>
        private void AddIDKJSONConvertersOfInputSetting(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/inputsettings/no_input_monitoring.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn", "Count"));
            AddIDKJSONConverter(list, "property/inputsettings/hdcp_input_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/inputsettings/interruption_detection.json", IDKJSONConvertPatternItemMenu.Create());
            // The Mode and Aspect names are given as one array, so a single converter handles both
            // for this path.
            AddIDKJSONConverter(list, "property/inputsettings/signal_setting_mode.json", IDKJSONConvertPatternItemMenues.Create(new string[] { "Mode", "Aspect" }));
        }

        /// <summary>
        /// Input timing entries. Both pass 1 to the position-and-crop pattern where the image
        /// sections pass 100.
        /// </summary>
        private void AddIDKJSONConvertersOfInputTiming(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/inputtiming/start_position.json", IDKJSONConvertPatternPositionAndCrop.Create(1));
            AddIDKJSONConverter(list, "property/inputtiming/active.json", IDKJSONConvertPatternPositionAndCrop.Create(1));
        }

        /// <summary>
        /// Auto switching entries; both priority lists use the "InputPort" name.
        /// </summary>
        private void AddIDKJSONConvertersOfAutoSwitching(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/autoswitching/signal_on_priority.json", IDKJSONConvertPatternEnumerableMenu.Create("InputPort"));
            AddIDKJSONConverter(list, "property/autoswitching/signal_off_priority.json", IDKJSONConvertPatternEnumerableMenu.Create("InputPort"));
            AddIDKJSONConverter(list, "property/autoswitching/ignoring_duration.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/autoswitching/switching_mode.json", IDKJSONConvertPatternItemMenu.Create(new string[] { "pinp1", "pinp2" }));
        }

        /// <summary>
        /// Picture adjustment entries. The input ones pass (1, 1) to their patterns and the output
        /// ones pass (1, 0), and both contrast entries use the color-and-link pattern instead.
        /// </summary>
        private void AddIDKJSONConvertersOfPictureAdjustment(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/pictureadjustment/input_sharpness.json", IDKJSONConvertPatternValue.Create(1, 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/input_brightness.json", IDKJSONConvertPatternValue.Create(1, 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/input_contrast.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link", 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/input_hue.json", IDKJSONConvertPatternValue.Create(1, 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/input_saturation.json", IDKJSONConvertPatternValue.Create(1, 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/output_brightness.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/pictureadjustment/output_contrast.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link", 0));
            // Only entry in this section using the double-value pattern, with 10 and 0.
            AddIDKJSONConverter(list, "property/pictureadjustment/output_ganmma.json", IDKJSONConvertPatternDoubleValue.Create(10, 0));
        }

        /// <summary>
        /// Output audio entries. Each one except output_signal passes the same two port names,
        /// "out1b" and "out2b".
        /// </summary>
        private void AddIDKJSONConvertersOfOutputAudioSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/outputaudiosettings/output_signal.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputaudiosettings/output_level.json", IDKJSONConvertPatternValue.CreateOfSpecifyUnusedPort(1, 0, new string[] { "out1b", "out2b" }));
            AddIDKJSONConverter(list, "property/outputaudiosettings/mute.json", IDKJSONConvertPatternItemMenu.Create(new string[] { "out1b", "out2b" }));
            AddIDKJSONConverter(list, "property/outputaudiosettings/lip_sync.json", IDKJSONConvertPatternValue.CreateOfSpecifyUnusedPort(1, 0, new string[] { "out1b", "out2b" }));
            AddIDKJSONConverter(list, "property/outputaudiosettings/sampling_frequency.json", IDKJSONConvertPatternItemMenu.Create(new string[] { "out1b", "out2b" }));
            AddIDKJSONConverter(list, "property/outputaudiosettings/downmix.json", IDKJSONConvertPatternItemMenu.Create(new string[] { "out1b", "out2b" }));
            AddIDKJSONConverter(list, "property/outputaudiosettings/output_priority.json", IDKJSONConvertPatternItemMenu.Create(new string[] { "out1b", "out2b" }));
            // Both menu names go to one converter along with the same port names as the entries
            // above.
            AddIDKJSONConverter(list, "property/outputaudiosettings/test_tone.json", IDKJSONConvertPatternItemMenues.CreateOfSpecifyUnusedPort(new string[] { "TestTone", "ToneSpeaker" }, new string[] { "out1b", "out2b" }));
        }

        /// <summary>
        /// Input audio entries.
        /// </summary>
        private void AddIDKJSONConvertersOfInputAudioSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/inputaudiosettings/input_signal.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/inputaudiosettings/input_level_offset.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/inputaudiosettings/lip_sync.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/inputaudiosettings/audio_stable_wait.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// EDID setting entries; audio format and speaker configuration use their own patterns.
        /// </summary>
        private void AddIDKJSONConvertersOfEDIDSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/edidsettings/edid_selection.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/resolution.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/edid_signal_format.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/frame_rate.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/edid_deep_color.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/audio_format.json", IDKJSONConvertPatternAudioFormat.Create());
            AddIDKJSONConverter(list, "property/edidsettings/speaker_configuration.json", IDKJSONConvertPatternSpeakerConfiguration.Create());
        }

        /// <summary>
        /// RS-232C entries, all plain item menus.
        /// </summary>
        private void AddIDKJSONConvertersOfRS232CSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/rs232csettings/baud_rate.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/rs232csettings/data_bit_length.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/rs232csettings/parity.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/rs232csettings/stop_bit.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/rs232csettings/communication_mode.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// LAN setting entries. The three address fields share one pattern and differ only by the
        /// string passed to Create.
        /// </summary>
        private void AddIDKJSONConvertersOfLANSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/lansettings/lan_communication_mode.json", IDKJSONConvertPatternLANCommunication.Create());
            AddIDKJSONConverter(list, "property/lansettings/lan_port_number.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/lansettings/ip_address.json", IDKJSONConvertPatternAddress.Create("ip"));
            AddIDKJSONConverter(list, "property/lansettings/subnet_mask.json", IDKJSONConvertPatternAddress.Create("subnet"));
            AddIDKJSONConverter(list, "property/lansettings/gateway.json", IDKJSONConvertPatternAddress.Create("gateway"));
            AddIDKJSONConverter(list, "property/lansettings/auto_disconnect.json", IDKJSONConvertPatternAutoDisconnect.Create());
            AddIDKJSONConverter(list, "property/lansettings/lan_through.json", IDKJSONConvertPatternLanThrougth.Create());
        }

        /// <summary>
        /// Control command entries. Unlike the fixed-path sections, these paths come from the
        /// fetcher, so the number of converters added depends on its data. Each name is used both
        /// as the URL and as the key for its default JSON.
        /// </summary>
        private void AddIDKJSONConvertersOfControlCommand(List<IDKJSONConverter> list)
        {
            // Names under "CommandEdit". If the fetcher returns none, the loop below adds nothing.
            var commandNames = JSONFetcher.GetPropertyNames("CommandEdit");
            // One delegate shared by every command converter in the loop. It reads
            // reply_check.json again on each call.
            Func<object> GetButtonFunc = () =>
            {
                return JSONFetcher.GetJson("property/controlcommand/reply_check.json");
            };

            // GetDefaultJson runs for each name while the loop runs, so defaults are fixed when
            // Create runs, while GetButtonFunc stays deferred.
            foreach (var commandName in commandNames)
            {
                var converter = IDKJSONConvertPatternControlCommand3.Create(GetButtonFunc, JSONFetcher.GetDefaultJson(commandName));
                AddIDKJSONConverter(list, commandName, converter);
            }

            // Reply commands are added after all edit commands, keeping each group together in the
            // list.
            var replyCommandNames = JSONFetcher.GetPropertyNames("ReplyCommand");
            foreach (var commandName in replyCommandNames)
            {
                var replyCommandConvrter = IDKJSONConvertPatternReplyCommand.Create(JSONFetcher.GetDefaultJson(commandName));
                AddIDKJSONConverter(list, commandName, replyCommandConvrter);
            }

            // Link commands follow the reply commands in the same one-converter-per-name way.
            var linkCommandNames = JSONFetcher.GetPropertyNames("CommandLink");
            foreach (var commandName in linkCommandNames)
            {
                var linkCommandConvrter = IDKJSONConvertPatternCommandLink.Create(JSONFetcher.GetDefaultJson(commandName));
                AddIDKJSONConverter(list, commandName, linkCommandConvrter);
            }

            // Each name here is a path. Every converter gets its own delegate that decides whether
            // a front button exists for that path's id.
            var illuminations = JSONFetcher.GetPropertyNames("BlinkingIlluminate");
            foreach (var path in illuminations)
            {
                // Captures the foreach variable. In C# each iteration has its own path variable,
                // so every delegate keeps the path it was built for.
                Func<bool> GetButtonFunc2 = () =>
                {
                    // The id is the path with its prefix and ".json" removed, then upper-cased.
                    // For example "property/controlcommand/blinking_illuminate_a1.json" gives
                    // "A1".
                    var idPart = path.Replace("property/controlcommand/blinking_illuminate_", "").Replace(".json", "").ToUpper();
                    // Read on every call, so the answer follows the current port.json rather than
                    // the one seen when Create ran.
                    var portData = JSONFetcher.GetJson("property/controlcommand/port.json");
                    // Compares each dynamic entry's id to the derived id. With dynamic, the
                    // comparison is bound at run time.
                    Func<dynamic, bool> isTargetPort = (dynamic data) => data.id == idPart;
                    // Finds the index of the first entry whose id matches in the
                    // BlinkingIlluminate.Data list.
                    int portIndex = DynamicHelper.ForIndex(portData.BlinkingIlluminate.Data, isTargetPort);
                    // Returns that entry's frontbuttonexists member, converted to bool through the
                    // dynamic binder.
                    return portData.BlinkingIlluminate.Data[portIndex].frontbuttonexists;
                };
                // The pattern gets the delegate, not a bool, so the front-button check runs each
                // time the converter asks.
                var function = IDKJSONConvertPatternCommandExcuteButton.Create(GetButtonFunc2);
                AddIDKJSONConverter(list, path, function);
            }
        }

        /// <summary>
        /// User preset entries. The cross-point and preset-settings stores share one pattern, and
        /// the pinp pattern store uses its own.
        /// </summary>
        private void AddIDKJSONConvertersOfUserPreset(List<IDKJSONConverter> list)
        {
            // Uses the CreateVideoWindow factory rather than Create.
            AddIDKJSONConverter(list, "property/userpreset/edit_cross_point.json", IDKJSONConvertPatternEditCrossPoint.CreateVideoWindow());
            AddIDKJSONConverter(list, "property/userpreset/store_cross_point.json", IDKJSONConvertPatternStoreMemory.Create());
            AddIDKJSONConverter(list, "property/userpreset/store_preset_settings.json", IDKJSONConvertPatternStoreMemory.Create());
            AddIDKJSONConverter(list, "property/userpreset/store_pinp_pattern.json", IDKJSONConvertPatternStorePatternMemory.Create());
            AddIDKJSONConverter(list, "property/userpreset/startup.json", IDKJSONConvertPatternItemMenuNoPort.Create());
        }

        /// <summary>
        /// Bitmap entries. Aspect ratio and image position share the bitmap item-menu pattern,
        /// while output and start-up use the general item menu.
        /// </summary>
        private void AddIDKJSONConvertersOfBitmap(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/bitmap/bitmap_output.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/bitmap/background_color.json", IDKJSONConvertPatternBitmapBackgroundColor.Create());
            AddIDKJSONConverter(list, "property/bitmap/aspect_ratio.json", IDKJSONConvertPatternBitmapItemMenu.Create());
            AddIDKJSONConverter(list, "property/bitmap/image_position.json", IDKJSONConvertPatternBitmapItemMenu.Create());
            AddIDKJSONConverter(list, "property/bitmap/input_assign.json", IDKJSONConvertPatternBitmapInputAssign.Create());
            AddIDKJSONConverter(list, "property/bitmap/start_up_bitmap.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/bitmap/divide_memory.json", IDKJSONConvertPatternDevideMemory.Create());
        }

        /// <summary>
        /// Power-on setting entries.
        /// </summary>
        private void AddIDKJSONConvertersOfPowerOnSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/poweronsettings/start_up_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/poweronsettings/function_cmd_exe.json", IDKJSONConvertPatternFunctionCmdExe.Create());
            AddIDKJSONConverter(list, "property/poweronsettings/button_lock.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// System setting entries, added last before the version step runs.
        /// </summary>
        private void AddIDKJSONConvertersOfSystemSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/systemsettings/switching_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/window_input.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/button_lock_target.json", IDKJSONConvertPatternButtonLockTarget.Create());
            AddIDKJSONConverter(list, "property/systemsettings/beep_sound.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/alarm.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/advanced_menu.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/power_save_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/button_hold_time.json", IDKJSONConvertPatternButtonHoldTime.Create());
            // Same "OffOn" and "Count" arguments as hotplug_off_mask and no_input_monitoring.
            AddIDKJSONConverter(list, "property/systemsettings/auto_reload.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn", "Count"));
            AddIDKJSONConverter(list, "property/systemsettings/function_assign.json", IDKJSONConvertPatternFunctionAsssign.Create());
        }
    }
}
