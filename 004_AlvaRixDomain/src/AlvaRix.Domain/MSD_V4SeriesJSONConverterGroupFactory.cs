/*
 * Assembles the list of JSON converters for the "MSD-V4" key and wraps it in an
 * IDKJSONConverterGroup. Create calls one helper per settings section, and each helper pairs a
 * property JSON path with a convert pattern through a single wrapper that attaches the shared
 * ModelSeriesJSONFetcher. Some entries take their paths from the fetcher's own data, and some
 * patterns receive lambdas that read the fetcher each time they run instead of when Create runs.
 * After every section has filled the list, the version event group built in the constructor is
 * applied to it. The result is then returned as a new group.
 */
using System.Collections.Generic;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    ///-------------------------------------------------------------------------------------------------
    /// <summary>   Factory for creating simple serializer converter groups. </summary>
    ///-------------------------------------------------------------------------------------------------

    internal class MSD_V4SeriesJSONConverterGroupFactory : IJSONConverterGroupFactory
    {
        /// <summary>
        /// Shared by every converter added by this factory, by the version event step, and by the
        /// lambdas built in the helpers. Those lambdas close over this property and read it when
        /// invoked, so they see whatever fetcher is assigned at that moment.
        /// </summary>
        ModelSeriesJSONFetcher JSONFetcher { get; set; }

        /// <summary>
        /// Built once per factory instance in the constructor and reused by every Create call, so
        /// repeated calls share the same event group.
        /// </summary>
        ForConvetersVersionEventGroup ForConvetersVersionEventGroup { get; set; }
        /// <summary>
        /// Also selects the version event group in the constructor, so changing this string changes
        /// which version events are applied to the list.
        /// </summary>
        public string Key => "MSD-V4";

        /// <summary>
        /// Both properties are set here and only read afterwards, so Create can be called any
        /// number of times. Each call builds a fresh list, but every call uses the same fetcher and
        /// event group.
        /// </summary>
        public MSD_V4SeriesJSONConverterGroupFactory(ModelSeriesJSONFetcher modelSeriesJSONFetcher)
        {
            JSONFetcher = modelSeriesJSONFetcher;
            // Key is expression-bodied, so it already returns its value while the constructor runs
            // and can be used here.
            ForConvetersVersionEventGroup = ForConvetersVersionEventGroupFactory.Create(Key);
        }

        ///-------------------------------------------------------------------------------------------------
        /// <summary>   Creates the new converter group. </summary>
        ///
        /// <returns>   A IDKJSONConverterGroup. </returns>
        ///-------------------------------------------------------------------------------------------------

        public IDKJSONConverterGroup Create()
        {
            // A new list per call. Converters appear in it in exactly the order the helpers below
            // add them, section by section.
            var converters = new List<IDKJSONConverter>();
            AddIDKJSONConvertersOfCrossPoint(converters);
            AddIDKJSONConvertersOfOutputImage(converters);
            AddIDKJSONConvertersOfOutputSettings(converters);
            AddIDKJSONConvertersOfInputImage(converters);
            AddIDKJSONConvertersOfInputSetting(converters);
            AddIDKJSONConvertersOfInputTiming(converters);
            AddIDKJSONConvertersOfAutoSwitching(converters);
            AddIDKJSONConvertersOfPictureAdjustment(converters);
            AddIDKJSONConvertersOfOutputAudioSettings(converters);
            AddIDKJSONConvertersOfInputAudioSettings(converters);
            AddIDKJSONConvertersOfEDIDSettings(converters);
            AddIDKJSONConvertersOfRS232CSettings(converters);
            AddIDKJSONConvertersOfLANSettings(converters);
            AddIDKJSONConvertersOfControlCommand(converters);
            AddIDKJSONConvertersOfUserPreset(converters);
            AddIDKJSONConvertersOfBitmap(converters);
            AddIDKJSONConvertersOfPowerOnSettings(converters);
            AddIDKJSONConvertersOfSystemSettings(converters);
            // Runs after every section helper, so the version events are applied to a list that
            // already holds every converter added above. Anything added after this call would not
            // be in the list the events receive.
            ReplaceJSONCoverterInVersion(converters);
            return new IDKJSONConverterGroup(converters);
        }

        /// <summary>
        /// Every helper goes through this wrapper, so the fetcher is supplied in one place and each
        /// entry needs only a path and a pattern.
        /// </summary>
        void AddIDKJSONConverter(List<IDKJSONConverter> list, string url, IDKJSONConvertPattern pattern)
        {
            // Extension call on the list. The path, pattern and fetcher are passed straight
            // through without change.
            list.AddIDKJSONConverter(url, pattern, JSONFetcher);
        }
        /// <summary>
        /// Receives the fully built list together with the same fetcher the converters were created
        /// with.
        /// </summary>
        void ReplaceJSONCoverterInVersion(List<IDKJSONConverter> list) {
            ForConvetersVersionEventGroup.ApplyEventsToConveters(list, JSONFetcher);
        }


        /// <summary>
        /// Standby and switching mode are added before channel selection. The channel select
        /// pattern reads "SwitchingMode" through the fetcher, not through the converter added on
        /// the line before it.
        /// </summary>
        void AddIDKJSONConvertersOfCrossPoint(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/crosspoint/standby_mode.json", IDKJSONConvertPattern1.Create());
            AddIDKJSONConverter(list, "property/crosspoint/switching_mode.json", IDKJSONConvertPatternItemMenu.Create());

            // Deferred so the switching mode is read from the fetcher each time the pattern
            // invokes it, not once while Create runs. It takes Current from the first entry of
            // Param for the "SwitchingMode" key.
            System.Func<string> getSwitchingModeFunc = () =>
            {
                return JSONFetcher.GetJsonFromKey("SwitchingMode").Param[0].Current;
            };

            // The lambda and the integer array are handed to the pattern as they stand. This
            // factory does not read them again.
            AddIDKJSONConverter(list, "property/crosspoint/channel_select.json", IDKJSONConvertPatternCrossPoint.Create(getSwitchingModeFunc, new int[] { 1, 3 }));
            AddIDKJSONConverter(list, "property/crosspoint/button_lock.json", IDKJSONConvertPatternButtonLock.Create());
            AddIDKJSONConverter(list, "property/crosspoint/name_edit.json", IDKJSONConvertPatternNameEdit.Create());

        }

        /// <summary>
        /// Several entries here pass the names "pinp1" and "pinp2" to their patterns. Position and
        /// crop share one pattern type and size uses another, all created with the argument 100.
        /// </summary>
        void AddIDKJSONConvertersOfOutputImage(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/outputimage/resolution.json", IDKJSONConvertPatternItemMenu.Create("pinp1", "pinp2"));
            AddIDKJSONConverter(list, "property/outputimage/aspect_ratio.json", IDKJSONConvertPatternItemMenu.Create("pinp1", "pinp2"));
            // The third argument is 0 here, while the picture adjustment contrast entries pass 1
            // or 0 without the trailing names.
            AddIDKJSONConverter(list, "property/outputimage/background_color.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link",0,"pinp1", "pinp2"));
            AddIDKJSONConverter(list, "property/outputimage/test_pattern.json", IDKJSONConvertPatternItemMenuOrValueMenu.Create("TestPattern", "Scroll","pinp1", "pinp2"));
            AddIDKJSONConverter(list, "property/outputimage/image_position.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
            AddIDKJSONConverter(list, "property/outputimage/image_size.json", IDKJSONConvertPatternSize.Create(100));
            AddIDKJSONConverter(list, "property/outputimage/image_crop.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
            AddIDKJSONConverter(list, "property/outputimage/pinp_window_display.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// Three entries pass the same name pair ("OffOn", "Count") to the item-and-value pattern.
        /// HDCP retry uses ("Retry", "Count").
        /// </summary>
        void AddIDKJSONConvertersOfOutputSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/outputsettings/output_signal.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/video_mute.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/follow_sink_edid.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/hdbt_long_reach_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/no_signal_output.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn","Count"));
            AddIDKJSONConverter(list, "property/outputsettings/hdcp_output_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/hdcp_retry.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("Retry","Count"));
            AddIDKJSONConverter(list, "property/outputsettings/signal_format.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/deep_color.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/edid_err_output_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/cec_connection.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/outputsettings/hotplug_off_mask.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn", "Count"));


            // Two name pairs are built, the first two names and then the next two, and added to a
            // list in that order. The order of the pairs in the list is the order
            // GetLinkPortNumber receives them.
            var links_single = new string[] { "out1a", "out1b" };
            var links_pinp = new string[] { "out2a", "out2b" };
            var links = new List<string[]>();
            links.Add(links_single);
            links.Add(links_pinp);
            // Resolved once, when Create runs, against port.json. All three converters below share
            // this one result, so later changes to port.json are not seen by them until Create
            // runs again.
            var link_ids = JSONFetcher.GetLinkPortNumber(links, "property/outputsettings/port.json");
            AddIDKJSONConverter(list, "property/outputsettings/no_signal_image.json", IDKJSONConvertPatternItemMenuLink.Create(link_ids));
            AddIDKJSONConverter(list, "property/outputsettings/video_switching_effect.json", IDKJSONConvertPatternItemMenuLink.Create(link_ids));
            // Unlike the two item-menu entries above, this link pattern also takes three numeric
            // arguments (1, 10, 0), passed as they stand.
            AddIDKJSONConverter(list, "property/outputsettings/switching_effect_speed.json", IDKJSONConvertPatternValueLink.Create(link_ids, 1, 10, 0));
        }

        void AddIDKJSONConvertersOfInputImage(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/inputimage/aspect_ratio.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/inputimage/aspect_ratio_control.json", IDKJSONConvertPatternItemMenu.Create());
            // Value patterns here take two integers. Overscan passes (1, 0), while the input
            // picture adjustments further down pass (1, 1).
            AddIDKJSONConverter(list, "property/inputimage/overscan.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/inputimage/image_position.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
            AddIDKJSONConverter(list, "property/inputimage/image_size.json", IDKJSONConvertPatternSize.Create(100));
            AddIDKJSONConverter(list, "property/inputimage/image_crop.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
        }

        void AddIDKJSONConvertersOfInputSetting(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/inputsettings/no_input_monitoring.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn","Count"));
            AddIDKJSONConverter(list, "property/inputsettings/hdcp_input_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/inputsettings/interruption_detection.json", IDKJSONConvertPatternItemMenu.Create());
            // Two menu names are handed to the multi-menu pattern in this order. The output test
            // tone entry uses the same pattern type with its own names.
            AddIDKJSONConverter(list, "property/inputsettings/signal_setting_mode.json", IDKJSONConvertPatternItemMenues.Create("Mode", "Aspect"));
        }

        void AddIDKJSONConvertersOfInputTiming(List<IDKJSONConverter> list)
        {
            // Timing reuses the position-and-crop pattern but passes 1 instead of the 100 used by
            // the image sections.
            AddIDKJSONConverter(list, "property/inputtiming/start_position.json", IDKJSONConvertPatternPositionAndCrop.Create(1));
            AddIDKJSONConverter(list, "property/inputtiming/active.json", IDKJSONConvertPatternPositionAndCrop.Create(1));
        }

        void AddIDKJSONConvertersOfAutoSwitching(List<IDKJSONConverter> list)
        {
            // Both priority lists use the enumerable-menu pattern keyed by "InputPort".
            AddIDKJSONConverter(list, "property/autoswitching/signal_on_priority.json", IDKJSONConvertPatternEnumerableMenu.Create("InputPort"));
            AddIDKJSONConverter(list, "property/autoswitching/signal_off_priority.json", IDKJSONConvertPatternEnumerableMenu.Create("InputPort"));
            AddIDKJSONConverter(list, "property/autoswitching/ignoring_duration.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/autoswitching/switching_mode.json", IDKJSONConvertPatternItemMenu.Create("pinp1", "pinp2"));
        }

        void AddIDKJSONConvertersOfPictureAdjustment(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/pictureadjustment/input_sharpness.json", IDKJSONConvertPatternValue.Create(1, 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/input_brightness.json", IDKJSONConvertPatternValue.Create(1, 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/input_contrast.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link",1));
            AddIDKJSONConverter(list, "property/pictureadjustment/input_hue.json", IDKJSONConvertPatternValue.Create(1, 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/input_saturation.json", IDKJSONConvertPatternValue.Create(1, 1));
            AddIDKJSONConverter(list, "property/pictureadjustment/output_brightness.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/pictureadjustment/output_contrast.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link",0));
            // The only entry in this section that uses the double-value pattern, created with (10,
            // 0).
            AddIDKJSONConverter(list, "property/pictureadjustment/output_ganmma.json", IDKJSONConvertPatternDoubleValue.Create(10, 0));
        }

        void AddIDKJSONConvertersOfOutputAudioSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/outputaudiosettings/output_signal.json", IDKJSONConvertPatternItemMenu.Create());
            // The level and lip-sync entries use the variant that also takes port names, here
            // "out1b" and "out2b". The item-menu entries below pass the same two names through
            // their ordinary Create.
            AddIDKJSONConverter(list, "property/outputaudiosettings/output_level.json", IDKJSONConvertPatternValue.CreateOfSpecifyUnusedPort(1, 0, new string[] { "out1b", "out2b" }));
            AddIDKJSONConverter(list, "property/outputaudiosettings/mute.json", IDKJSONConvertPatternItemMenu.Create("out1b", "out2b"));
            AddIDKJSONConverter(list, "property/outputaudiosettings/lip_sync.json", IDKJSONConvertPatternValue.CreateOfSpecifyUnusedPort(1, 0, new string[] { "out1b", "out2b" }));
            AddIDKJSONConverter(list, "property/outputaudiosettings/sampling_frequency.json", IDKJSONConvertPatternItemMenu.Create("out1b", "out2b"));
            AddIDKJSONConverter(list, "property/outputaudiosettings/downmix.json", IDKJSONConvertPatternItemMenu.Create("out1b", "out2b"));
            AddIDKJSONConverter(list, "property/outputaudiosettings/output_priority.json", IDKJSONConvertPatternItemMenu.Create("out1b", "out2b"));
            AddIDKJSONConverter(list, "property/outputaudiosettings/test_tone.json", IDKJSONConvertPatternItemMenues.CreateOfSpecifyUnusedPort(new string[] { "TestTone", "ToneSpeaker" }, new string[] { "out1b", "out2b" }));
        }

        void AddIDKJSONConvertersOfInputAudioSettings(List<IDKJSONConverter> list)
        {
            // Input audio entries use only the plain item-menu and value patterns, with (1, 0) for
            // both value entries.
            AddIDKJSONConverter(list, "property/inputaudiosettings/input_signal.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/inputaudiosettings/input_level_offset.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/inputaudiosettings/lip_sync.json", IDKJSONConvertPatternValue.Create(1, 0));
            AddIDKJSONConverter(list, "property/inputaudiosettings/audio_stable_wait.json", IDKJSONConvertPatternItemMenu.Create());
        }

        void AddIDKJSONConvertersOfEDIDSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/edidsettings/edid_selection.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/resolution.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/edid_signal_format.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/frame_rate.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/edidsettings/edid_deep_color.json", IDKJSONConvertPatternItemMenu.Create());
            // Audio format and speaker configuration each have a dedicated pattern. The other EDID
            // entries share the item-menu pattern.
            AddIDKJSONConverter(list, "property/edidsettings/audio_format.json", IDKJSONConvertPatternAudioFormat.Create());
            AddIDKJSONConverter(list, "property/edidsettings/speaker_configuration.json", IDKJSONConvertPatternSpeakerConfiguration.Create());
        }

        void AddIDKJSONConvertersOfRS232CSettings(List<IDKJSONConverter> list)
        {
            // Each serial port setting in this section uses the plain item-menu pattern with no
            // arguments.
            AddIDKJSONConverter(list, "property/rs232csettings/baud_rate.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/rs232csettings/data_bit_length.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/rs232csettings/parity.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/rs232csettings/stop_bit.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/rs232csettings/communication_mode.json", IDKJSONConvertPatternItemMenu.Create());
        }

        void AddIDKJSONConvertersOfLANSettings(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/lansettings/lan_communication_mode.json", IDKJSONConvertPatternLANCommunication.Create());
            AddIDKJSONConverter(list, "property/lansettings/lan_port_number.json", IDKJSONConvertPatternItemMenu.Create());
            // One address pattern type is reused for three fields, told apart only by the string
            // passed to Create.
            AddIDKJSONConverter(list, "property/lansettings/ip_address.json", IDKJSONConvertPatternAddress.Create("ip"));
            AddIDKJSONConverter(list, "property/lansettings/subnet_mask.json", IDKJSONConvertPatternAddress.Create("subnet"));
            AddIDKJSONConverter(list, "property/lansettings/gateway.json", IDKJSONConvertPatternAddress.Create("gateway"));
            AddIDKJSONConverter(list, "property/lansettings/auto_disconnect.json", IDKJSONConvertPatternAutoDisconnect.Create());
            AddIDKJSONConverter(list, "property/lansettings/lan_through.json", IDKJSONConvertPatternLanThrougth.Create());
        }

        void AddIDKJSONConvertersOfControlCommand(List<IDKJSONConverter> list)
        {
            // The paths come from the fetcher's data under "CommandEdit", so the number of
            // converters this section adds depends on that data when Create runs. An empty result
            // adds nothing.
            var commands = JSONFetcher.GetPropertyNames("CommandEdit");
            // One delegate is shared by every CommandEdit converter. It fetches reply_check.json
            // only when a converter invokes it, not here.
            System.Func<object> getReplyCheckJsonFunc = () =>
            {
                return JSONFetcher.GetJson("property/controlcommand/reply_check.json");
            };
            foreach (var command in commands)
            {
                // Each command name serves both as the converter's path and as the key for its
                // default JSON, which is fetched now and handed to the pattern.
                var data = JSONFetcher.GetDefaultJson(command);
                AddIDKJSONConverter(list, command, IDKJSONConvertPatternControlCommand.Create(getReplyCheckJsonFunc, data));
            }

            // Reply commands follow the same pattern of property-name lookup and default JSON, but
            // their pattern receives only the data and no reply check delegate.
            var dbcommands = JSONFetcher.GetPropertyNames("ReplyCommand");
            foreach (var command in dbcommands)
            {
                var data = JSONFetcher.GetDefaultJson(command);
                AddIDKJSONConverter(list, command, IDKJSONConvertPatternReplyCommand.Create(data));
            }

            // Same pattern again for names under "CommandLink". These are added after the reply
            // commands, which keeps the list order stable.
            var linkValueCommands = JSONFetcher.GetPropertyNames("CommandLink");
            foreach (var command in linkValueCommands)
            {
                var data = JSONFetcher.GetDefaultJson(command);
                AddIDKJSONConverter(list, command, IDKJSONConvertPatternCommandLink.Create(data));
            }

            // Each name returned here is treated as a path and is used both as a converter path
            // and to derive the button id below.
            var buttons = JSONFetcher.GetPropertyNames("BlinkingIlluminate");

            foreach(var path in buttons)
            {
                // Each loop pass creates a separate delegate that captures that pass's path. C#
                // gives each foreach iteration its own variable, so the delegates do not all see
                // the last path.
                System.Func < bool> getComand = () =>
                {
                    // Strips the fixed prefix and the ".json" suffix, then uppercases the rest.
                    // For example "property/controlcommand/blinking_illuminate_in1.json" becomes
                    // "IN1".
                    var idPart = path.Replace("property/controlcommand/blinking_illuminate_", "").Replace(".json", "").ToUpper();
                    // Read again on every invocation, so the result follows the current content of
                    // port.json rather than its content when Create ran.
                    var ports = JSONFetcher.GetJson("property/controlcommand/port.json");
                    System.Func<dynamic, bool> predicate = (data) =>
                    {
                        // Compares the entry id with the uppercased id. The comparison is
                        // case-sensitive, so ids in port.json must be stored in uppercase to
                        // match.
                        return data.id == idPart; 
                    };
                    // Locates the first BlinkingIlluminate entry accepted by the predicate, and
                    // that position is used to read the entry on the next line.
                    int index = DynamicHelper.ForIndex(ports.BlinkingIlluminate.Data, predicate);
                    // The dynamic value of frontbuttonexists is converted to bool on return, so
                    // the pattern gets a plain true or false for this button.
                    return ports.BlinkingIlluminate.Data[index].frontbuttonexists;
                };

                AddIDKJSONConverter(list, path, IDKJSONConvertPatternCommandExcuteButton.Create(getComand));
            }
        }

        void AddIDKJSONConvertersOfUserPreset(List<IDKJSONConverter> list)
        {
            // Preset cross point editing has its own pattern. Startup uses the item-menu variant
            // created without port arguments.
            AddIDKJSONConverter(list, "property/userpreset/edit_cross_point.json", IDKJSONConvertPatternEditCrossPoint.Create());
            AddIDKJSONConverter(list, "property/userpreset/startup.json", IDKJSONConvertPatternItemMenuNoPort.Create());
        }

        void AddIDKJSONConvertersOfBitmap(List<IDKJSONConverter> list)
        {
            AddIDKJSONConverter(list, "property/bitmap/bitmap_output.json", IDKJSONConvertPatternItemMenu.Create());
            // Only bitmap output and start-up bitmap use the plain item-menu pattern. Aspect ratio
            // and position share a bitmap-specific item-menu pattern.
            AddIDKJSONConverter(list, "property/bitmap/background_color.json", IDKJSONConvertPatternBitmapBackgroundColor.Create());
            AddIDKJSONConverter(list, "property/bitmap/aspect_ratio.json", IDKJSONConvertPatternBitmapItemMenu.Create());
            AddIDKJSONConverter(list, "property/bitmap/image_position.json", IDKJSONConvertPatternBitmapItemMenu.Create());
            AddIDKJSONConverter(list, "property/bitmap/input_assign.json", IDKJSONConvertPatternBitmapInputAssign.Create());
            AddIDKJSONConverter(list, "property/bitmap/start_up_bitmap.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/bitmap/divide_memory.json", IDKJSONConvertPatternDevideMemory.Create());
        }

        void AddIDKJSONConvertersOfPowerOnSettings(List<IDKJSONConverter> list)
        {
            // Button lock here uses the plain item-menu pattern, while the cross point section
            // adds its button lock file with a dedicated pattern.
            AddIDKJSONConverter(list, "property/poweronsettings/start_up_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/poweronsettings/function_cmd_exe.json", IDKJSONConvertPatternFunctionCmdExe.Create());
            AddIDKJSONConverter(list, "property/poweronsettings/button_lock.json", IDKJSONConvertPatternItemMenu.Create());
        }

        void AddIDKJSONConvertersOfSystemSettings(List<IDKJSONConverter> list)
        {
            // This section is added last among the settings, so these converters sit at the end of
            // the list the version events receive.
            AddIDKJSONConverter(list, "property/systemsettings/switching_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/window_input.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/button_lock_target.json", IDKJSONConvertPatternButtonLockTarget.Create());
            AddIDKJSONConverter(list, "property/systemsettings/beep_sound.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/alarm.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/advanced_menu.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/power_save_mode.json", IDKJSONConvertPatternItemMenu.Create());
            AddIDKJSONConverter(list, "property/systemsettings/button_hold_time.json", IDKJSONConvertPatternButtonHoldTime.Create());
            // Reuses the ("OffOn", "Count") pair passed to the output and input monitoring entries
            // above.
            AddIDKJSONConverter(list, "property/systemsettings/auto_reload.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn","Count"));
            // Last converter added before the version event step runs in Create.
            AddIDKJSONConverter(list, "property/systemsettings/function_assign.json", IDKJSONConvertPatternFunctionAsssign.Create());
        }

    }
}
