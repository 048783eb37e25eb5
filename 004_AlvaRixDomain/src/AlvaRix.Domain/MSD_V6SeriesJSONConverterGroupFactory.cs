/*
 * Builds the JSON converter group for the "MSD-V6" series by pairing each property JSON path with
 * a conversion pattern. Create starts an empty list and passes it through eighteen Add methods in
 * a fixed order. Each method appends converters through AddIDKJSONConverter, which hands every
 * converter the one fetcher given to the constructor. Some patterns get lookups read from that
 * fetcher, either computed during Create (link port indexes, default command JSON) or passed as
 * delegates (switching mode, port type, reply check, front button presence). Control command
 * converters come from property names found in the fetched data, not from fixed paths.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlvaRix.Domain
{
    /// <summary>
    /// Factory chosen by its Key; every converter it produces shares the JSONFetcher supplied at
    /// construction.
    /// </summary>
    internal class MSD_V6SeriesJSONConverterGroupFactory : IJSONConverterGroupFactory
    {
        /// <summary>
        /// Single JSON source for this factory: the helper lookups below read from it and it is
        /// passed to every converter added.
        /// </summary>
        private ModelSeriesJSONFetcher JSONFetcher { get; set; }

        /// <summary>
        /// Event group built in the constructor from this factory's Key.
        /// </summary>
        private ForConvetersVersionEventGroup ForConvetersVersionEventGroup { get; set; }

        /// <summary>
        /// Fixed series identifier, also passed to ForConvetersVersionEventGroupFactory so both use
        /// the same key.
        /// </summary>
        public string Key => "MSD-V6";

        public MSD_V6SeriesJSONConverterGroupFactory(ModelSeriesJSONFetcher modelSeriesJSONFetcher)
        {
            JSONFetcher = modelSeriesJSONFetcher;
            // Key is an expression-bodied property, so it already has its value here, before the
            // event group is built.
            ForConvetersVersionEventGroup = ForConvetersVersionEventGroupFactory.Create(Key);
        }

        /// <summary>
        /// Each call builds a new list and new converters, reading JSON from the fetcher on the way
        /// (link ports, property names, default JSON), so the fetcher must be able to serve that
        /// data when Create runs; the order of the calls below is the order of converters in the
        /// group.
        /// </summary>
        public IDKJSONConverterGroup Create() 
        {
            var IDKJSONConverters = new List<IDKJSONConverter>();

            this.AddIDKJSONConvertersOfCrossPoint(IDKJSONConverters);
            this.AddIDKJSONConvertersOfOutputImage(IDKJSONConverters);
            this.AddIDKJSONConvertersOfOutputSettings(IDKJSONConverters);
            this.AddIDKJSONConvertersOfInputImage(IDKJSONConverters);
            this.AddIDKJSONConvertersOfInputSetting(IDKJSONConverters);
            this.AddIDKJSONConvertersOfInputTiming(IDKJSONConverters);
            this.AddIDKJSONConvertersOfAutoSwitching(IDKJSONConverters);
            this.AddIDKJSONConvertersOfPictureAdjustment(IDKJSONConverters);
            this.AddIDKJSONConvertersOfOutputAudioSettings(IDKJSONConverters);
            this.AddIDKJSONConvertersOfInputAudioSettings(IDKJSONConverters);
            this.AddIDKJSONConvertersOfEDIDSettings(IDKJSONConverters);
            this.AddIDKJSONConvertersOfRS232CSettings(IDKJSONConverters);
            this.AddIDKJSONConvertersOfLANSettings(IDKJSONConverters);
            this.AddIDKJSONConvertersOfControlCommand(IDKJSONConverters);
            this.AddIDKJSONConvertersOfUserPreset(IDKJSONConverters);
            this.AddIDKJSONConvertersOfBitmap(IDKJSONConverters);
            this.AddIDKJSONConvertersOfPowerOnSettings(IDKJSONConverters);
            this.AddIDKJSONConvertersOfSystemSettings(IDKJSONConverters);

            // The group is built from the filled list after all eighteen Add calls have run.
            return new IDKJSONConverterGroup(IDKJSONConverters);
        }

        /// <summary>
        /// JSONコンバータを追加する。
        /// </summary>
        private void AddIDKJSONConverter(List<IDKJSONConverter> list, string url, IDKJSONConvertPattern pattern)
        {
            // Uses the list's AddIDKJSONConverter method and passes this factory's fetcher, so
            // every converter reads through the same source.
            list.AddIDKJSONConverter(url, pattern, this.JSONFetcher);
        }

        /// <summary>
        /// Passed as a delegate to the cross point pattern, so the switching mode is read again
        /// each time the pattern calls it rather than captured once during Create.
        /// </summary>
        private string GetSwitchingMode()
        {
            // Returns Current from the first Param entry; the value is dynamic, so it becomes a
            // string only at runtime and a non-string Current fails the conversion there.
            dynamic json = this.JSONFetcher.GetJson("property/crosspoint/switching_mode.json");
            return json.Param[0].Current;
        }

        /// <summary>
        /// Maps the numeric pattern of the port at portIndex in the first PortType entry to an
        /// index: 1 or 3 gives 1, 2 gives 0, 0 gives -1, and any other value throws
        /// NotImplementedException; for example, pattern 3 gives 1. It is handed to the input
        /// connector pattern as a delegate, so port.json is read on each call.
        /// </summary>
        private int GetPortTypeIndex(int portIndex)
        {
            dynamic json = this.JSONFetcher.GetJson("property/inputsettings/port.json");
            // The cast forces the dynamic pattern value to an int so the switch can compare it
            // with the integer case labels.
            switch ((int)json.PortType[0].Port[portIndex].pattern)
            {
                case 1:
                case 3:
                    return 1;
                case 2:
                    return 0;
                case 0:
                    return -1;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Turns groups of port ids into groups of port indexes within the first PortType's Port
        /// array of the given JSON, fetched once per call. Ids that are not found are dropped, so a
        /// group can shrink or become empty, but the result keeps one array per input group, in
        /// input order. For example, if port.json listed out1a, out1b, out2a, out2b at indexes 0 to
        /// 3, the output groups would give [[0,1],[2,3]].
        /// </summary>
        private List<int[]> GetLinkPortNumber(List<string[]> linkPortsGroup, string url)
        {
            dynamic json = this.JSONFetcher.GetJson(url);

            var result = new List<int[]>();
            foreach (var linkPorts in linkPortsGroup)
            {
                var linkPortIndexGroup = new List<int>();
                foreach (var linkPort in linkPorts)
                {
                    // Matches a port entry by comparing its id with the current id; the predicate
                    // is used at once inside this iteration.
                    Func<dynamic, bool> isLinkPort = port => port.id == linkPort;
                    int linkPortIndex = DynamicHelper.ForIndex(json.PortType[0].Port, isLinkPort);
                    // -1 marks an id that is absent from the Port array; such ids are skipped
                    // instead of stored.
                    if (linkPortIndex != -1)
                    {
                        linkPortIndexGroup.Add(linkPortIndex);
                    }
                }
                // An empty array is still added so that result position i always corresponds to
                // group i of linkPortsGroup.
                result.Add(linkPortIndexGroup.ToArray());
            }
            return result; 
        }

        /// <summary>
        /// Cross point settings, including the channel select converter, which needs the current
        /// switching mode.
        /// </summary>
        private void AddIDKJSONConvertersOfCrossPoint(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/crosspoint/standby_mode.json", IDKJSONConvertPattern1.Create());
            this.AddIDKJSONConverter(list, "property/crosspoint/switching_mode.json", IDKJSONConvertPatternItemMenu.Create());
            // GetSwitchingMode is passed as a method group, not called, so the pattern can read
            // the switching mode whenever it needs it.
            this.AddIDKJSONConverter(list, "property/crosspoint/channel_select.json", IDKJSONConvertPatternCrossPoint.Create(GetSwitchingMode, 1, 3));
            this.AddIDKJSONConverter(list, "property/crosspoint/button_lock.json", IDKJSONConvertPatternButtonLock.Create());
            this.AddIDKJSONConverter(list, "property/crosspoint/name_edit.json", IDKJSONConvertPatternNameEdit.Create());
        }

        /// <summary>
        /// Output image settings; several patterns get the port ids "pinp1" and "pinp2" or the
        /// numeric argument 100.
        /// </summary>
        private void AddIDKJSONConvertersOfOutputImage(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/outputimage/resolution.json", IDKJSONConvertPatternItemMenu.Create("pinp1", "pinp2"));
            this.AddIDKJSONConverter(list, "property/outputimage/aspect_ratio.json", IDKJSONConvertPatternItemMenu.Create("pinp1", "pinp2"));
            this.AddIDKJSONConverter(list, "property/outputimage/background_color.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link", 0, "pinp1", "pinp2"));
            this.AddIDKJSONConverter(list, "property/outputimage/test_pattern.json", IDKJSONConvertPatternItemMenuOrValueMenu.Create("TestPattern", "Scroll", "pinp1", "pinp2"));
            this.AddIDKJSONConverter(list, "property/outputimage/image_position.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
            this.AddIDKJSONConverter(list, "property/outputimage/image_size.json", IDKJSONConvertPatternSize.Create(100));
            this.AddIDKJSONConverter(list, "property/outputimage/image_crop.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
            this.AddIDKJSONConverter(list, "property/outputimage/pinp_window_display.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// Output settings; the last three converters share port link groups that are worked out
        /// here while Create runs.
        /// </summary>
        private void AddIDKJSONConvertersOfOutputSettings(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/outputsettings/output_signal.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/video_mute.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/follow_sink_edid.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/hdbt_long_reach_mode.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/no_signal_output.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn", "Count"));
            this.AddIDKJSONConverter(list, "property/outputsettings/hdcp_output_mode.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/hdcp_retry.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("Retry", "Count"));
            this.AddIDKJSONConverter(list, "property/outputsettings/signal_format.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/deep_color.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/edid_err_output_mode.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/cec_connection.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputsettings/hotplug_off_mask.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn", "Count"));
            // Ports are grouped as pairs, one pair per output, and each pair is converted to
            // indexes from outputsettings/port.json.
            var out1Ports = new string[] { "out1a", "out1b" };
            var out2Ports = new string[] { "out2a", "out2b" };
            var outAllPorts = new List<string[]>();
            outAllPorts.Add(out1Ports);
            outAllPorts.Add(out2Ports);
            // Computed once per Create and shared by the three converters below, so a later change
            // to port.json is not seen until Create runs again.
            var linkPortNumber = this.GetLinkPortNumber(outAllPorts, "property/outputsettings/port.json");

            this.AddIDKJSONConverter(list, "property/outputsettings/no_signal_image.json", IDKJSONConvertPatternItemMenuLink.Create(linkPortNumber));
            this.AddIDKJSONConverter(list, "property/outputsettings/video_switching_effect.json", IDKJSONConvertPatternItemMenuLink.Create(linkPortNumber));
            // Same link groups as the two item menu converters above, so all three converters use
            // identical port pairing.
            this.AddIDKJSONConverter(list, "property/outputsettings/switching_effect_speed.json", IDKJSONConvertPatternValueLink.Create(linkPortNumber, 1, 10, 0));
        }

        /// <summary>
        /// Input image settings; position, size and crop get the same numeric argument 100 as the
        /// output image converters.
        /// </summary>
        private void AddIDKJSONConvertersOfInputImage(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/inputimage/aspect_ratio.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/inputimage/aspect_ratio_control.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/inputimage/overscan.json", IDKJSONConvertPatternValue.Create(1, 0));
            this.AddIDKJSONConverter(list, "property/inputimage/image_position.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
            this.AddIDKJSONConverter(list, "property/inputimage/image_size.json", IDKJSONConvertPatternSize.Create(100));
            this.AddIDKJSONConverter(list, "property/inputimage/image_crop.json", IDKJSONConvertPatternPositionAndCrop.Create(100));
        }

        /// <summary>
        /// Input settings; the input connector converter gets the port id "in6" and the
        /// GetPortTypeIndex delegate.
        /// </summary>
        private void AddIDKJSONConvertersOfInputSetting(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/inputsettings/no_input_monitoring.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn", "Count"));
            this.AddIDKJSONConverter(list, "property/inputsettings/hdcp_input_mode.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/inputsettings/interruption_detection.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/inputsettings/signal_setting_mode.json", IDKJSONConvertPatternItemMenues.Create("Mode", "Aspect"));
            // GetPortTypeIndex is passed as a method group, so the pattern maps a port index to
            // its type index by reading port.json when it calls the delegate.
            this.AddIDKJSONConverter(list, "property/inputsettings/input_connector.json", IDKJSONConvertPatternInputConnector.Create(new string[] { "in6" }, GetPortTypeIndex));
            this.AddIDKJSONConverter(list, "property/inputsettings/hdbt_long_reach_mode.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/inputsettings/power_supply.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// Input timing settings; both use the position and crop pattern with argument 1 instead of
        /// the 100 used for image settings.
        /// </summary>
        private void AddIDKJSONConvertersOfInputTiming(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/inputtiming/start_position.json", IDKJSONConvertPatternPositionAndCrop.Create(1));
            this.AddIDKJSONConverter(list, "property/inputtiming/active.json", IDKJSONConvertPatternPositionAndCrop.Create(1));
        }

        /// <summary>
        /// Auto switching settings; both priority lists use the enumerable menu pattern on the
        /// "InputPort" key.
        /// </summary>
        private void AddIDKJSONConvertersOfAutoSwitching(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/autoswitching/signal_on_priority.json", IDKJSONConvertPatternEnumerableMenu.Create("InputPort"));
            this.AddIDKJSONConverter(list, "property/autoswitching/signal_off_priority.json", IDKJSONConvertPatternEnumerableMenu.Create("InputPort"));
            this.AddIDKJSONConverter(list, "property/autoswitching/ignoring_duration.json", IDKJSONConvertPatternValue.Create(1, 0));
            this.AddIDKJSONConverter(list, "property/autoswitching/switching_mode.json", IDKJSONConvertPatternItemMenu.Create("pinp1", "pinp2"));
        }

        /// <summary>
        /// Picture adjustment settings; input values use Value.Create(1, 1), output values use (1,
        /// 0), and gamma uses the double value pattern.
        /// </summary>
        private void AddIDKJSONConvertersOfPictureAdjustment(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/pictureadjustment/input_sharpness.json", IDKJSONConvertPatternValue.Create(1, 1));
            this.AddIDKJSONConverter(list, "property/pictureadjustment/input_brightness.json", IDKJSONConvertPatternValue.Create(1, 1));
            this.AddIDKJSONConverter(list, "property/pictureadjustment/input_contrast.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link", 1));
            this.AddIDKJSONConverter(list, "property/pictureadjustment/input_hue.json", IDKJSONConvertPatternValue.Create(1, 1));
            this.AddIDKJSONConverter(list, "property/pictureadjustment/input_saturation.json", IDKJSONConvertPatternValue.Create(1, 1));
            this.AddIDKJSONConverter(list, "property/pictureadjustment/output_brightness.json", IDKJSONConvertPatternValue.Create(1, 0));
            this.AddIDKJSONConverter(list, "property/pictureadjustment/output_contrast.json", IDKJSONConvertPatternColorAndLinkMenu.Create("Number", "Link", 0));
            this.AddIDKJSONConverter(list, "property/pictureadjustment/output_ganmma.json", IDKJSONConvertPatternDoubleValue.Create(10, 0));
        }

        /// <summary>
        /// Output audio settings; every converter except output_signal gets the port ids "out1b"
        /// and "out2b", through CreateOfSpecifyUnusedPort or Create.
        /// </summary>
        private void AddIDKJSONConvertersOfOutputAudioSettings(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/outputaudiosettings/output_signal.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/outputaudiosettings/output_level.json", IDKJSONConvertPatternValue.CreateOfSpecifyUnusedPort(1, 0, "out1b", "out2b"));
            this.AddIDKJSONConverter(list, "property/outputaudiosettings/mute.json", IDKJSONConvertPatternItemMenu.Create("out1b", "out2b"));
            this.AddIDKJSONConverter(list, "property/outputaudiosettings/lip_sync.json", IDKJSONConvertPatternValue.CreateOfSpecifyUnusedPort(1, 0, "out1b", "out2b"));
            this.AddIDKJSONConverter(list, "property/outputaudiosettings/sampling_frequency.json", IDKJSONConvertPatternItemMenu.Create("out1b", "out2b"));
            this.AddIDKJSONConverter(list, "property/outputaudiosettings/downmix.json", IDKJSONConvertPatternItemMenu.Create("out1b", "out2b"));
            this.AddIDKJSONConverter(list, "property/outputaudiosettings/output_priority.json", IDKJSONConvertPatternItemMenu.Create("out1b", "out2b"));
            this.AddIDKJSONConverter(list, "property/outputaudiosettings/test_tone.json", IDKJSONConvertPatternItemMenues.CreateOfSpecifyUnusedPort(new string[] { "TestTone", "ToneSpeaker" }, "out1b", "out2b"));
        }

        /// <summary>
        /// Input audio settings; only the level offset converter gets the port arguments 6 and 7,
        /// through CreateOfSpecifySkipPort.
        /// </summary>
        private void AddIDKJSONConvertersOfInputAudioSettings(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/inputaudiosettings/input_signal.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/inputaudiosettings/input_level_offset.json", IDKJSONConvertPatternValue.CreateOfSpecifySkipPort(1, 0, 6, 7));
            this.AddIDKJSONConverter(list, "property/inputaudiosettings/lip_sync.json", IDKJSONConvertPatternValue.Create(1, 0));
            this.AddIDKJSONConverter(list, "property/inputaudiosettings/audio_stable_wait.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// EDID settings; audio format and speaker configuration have their own patterns and the
        /// rest use the item menu pattern.
        /// </summary>
        private void AddIDKJSONConvertersOfEDIDSettings(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/edidsettings/edid_selection.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/edidsettings/resolution.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/edidsettings/edid_signal_format.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/edidsettings/frame_rate.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/edidsettings/edid_deep_color.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/edidsettings/audio_format.json", IDKJSONConvertPatternAudioFormat.Create());
            this.AddIDKJSONConverter(list, "property/edidsettings/speaker_configuration.json", IDKJSONConvertPatternSpeakerConfiguration.Create());
        }

        /// <summary>
        /// RS-232C settings, each handled by the plain item menu pattern.
        /// </summary>
        private void AddIDKJSONConvertersOfRS232CSettings(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/rs232csettings/baud_rate.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/rs232csettings/data_bit_length.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/rs232csettings/parity.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/rs232csettings/stop_bit.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/rs232csettings/communication_mode.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// LAN settings; the three address converters use one pattern and differ only in the key
        /// they are given.
        /// </summary>
        private void AddIDKJSONConvertersOfLANSettings(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/lansettings/lan_communication_mode.json", IDKJSONConvertPatternLANCommunication.Create());
            this.AddIDKJSONConverter(list, "property/lansettings/lan_port_number.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/lansettings/ip_address.json", IDKJSONConvertPatternAddress.Create("ip"));
            this.AddIDKJSONConverter(list, "property/lansettings/subnet_mask.json", IDKJSONConvertPatternAddress.Create("subnet"));
            this.AddIDKJSONConverter(list, "property/lansettings/gateway.json", IDKJSONConvertPatternAddress.Create("gateway"));
            this.AddIDKJSONConverter(list, "property/lansettings/auto_disconnect.json", IDKJSONConvertPatternAutoDisconnect.Create());
            this.AddIDKJSONConverter(list, "property/lansettings/lan_through.json", IDKJSONConvertPatternLanThrougth.Create());
        }

        /// <summary>
        /// Adds command converters whose file names come from the fetcher under four property
        /// names, so how many are added depends on the fetched data.
        /// </summary>
        private void AddIDKJSONConvertersOfControlCommand(List<IDKJSONConverter> list)
        {
            // Each name returned under "CommandEdit" is used both as the converter's path and as
            // the key for its default JSON.
            var cmdFilenames = this.JSONFetcher.GetPropertyNames("CommandEdit");
            // A delegate, not a value: reply_check.json is read when a pattern calls it, and the
            // same delegate is shared by every command edit converter.
            Func<dynamic> setting = () => this.JSONFetcher.GetJson("property/controlcommand/reply_check.json");

            foreach (var conmmandFilename in cmdFilenames)
            {
                // The default JSON is fetched now, during Create, once per command file.
                var defaultJson = this.JSONFetcher.GetDefaultJson(conmmandFilename);
                AddIDKJSONConverter(list, conmmandFilename, IDKJSONConvertPatternControlCommand.Create(setting, defaultJson));
            }

            // Reply command files get only their default JSON, with no reply check setting.
            var relyFilenames = this.JSONFetcher.GetPropertyNames("ReplyCommand");
            foreach (var replyFilename in relyFilenames)
            {
                var defaultJson = this.JSONFetcher.GetDefaultJson(replyFilename);
                AddIDKJSONConverter(list, replyFilename, IDKJSONConvertPatternReplyCommand.Create(defaultJson));
            }

            // Command link files follow the same pattern: default JSON now, converter per file.
            var linkFilenames = this.JSONFetcher.GetPropertyNames("CommandLink");
            foreach (var linkFilename in linkFilenames)
            {
                var defaultJson = this.JSONFetcher.GetDefaultJson(linkFilename);
                AddIDKJSONConverter(list, linkFilename, IDKJSONConvertPatternCommandLink.Create(defaultJson));
            }
    
            // Each blinking illuminate file gets a validity check that looks up its own entry in
            // controlcommand/port.json.
            var illuminateFilenames = this.JSONFetcher.GetPropertyNames("BlinkingIlluminate");
            foreach (var illuminateFilename in illuminateFilenames)
            {
                // The closure captures illuminateFilename for this iteration and reads port.json
                // each time it runs, not during Create.
                Func<bool> isValid = () =>
                {
                    // Gets the id by removing the path prefix and ".json" and then uppercasing, so
                    // "property/controlcommand/blinking_illuminate_in1.json" gives "IN1", which is
                    // compared with the data ids.
                    var idPart = illuminateFilename.Replace("property/controlcommand/blinking_illuminate_", "").Replace(".json", "").ToUpper();
                    dynamic port = this.JSONFetcher.GetJson("property/controlcommand/port.json");
                    Func<dynamic, bool> isTarget = data => data.id == idPart;
                    int portDataIndex = DynamicHelper.ForIndex(port.BlinkingIlluminate.Data, isTarget);
                    // The converter counts as valid only when the matching entry's
                    // frontbuttonexists flag is true.
                    return (bool)port.BlinkingIlluminate.Data[portDataIndex].frontbuttonexists;
                };
                
                this.AddIDKJSONConverter(list, illuminateFilename, IDKJSONConvertPatternCommandExcuteButton.Create(isValid));
            }
        }

        /// <summary>
        /// User preset settings; startup uses the item menu pattern variant that takes no port.
        /// </summary>
        private void AddIDKJSONConvertersOfUserPreset(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/userpreset/edit_cross_point.json", IDKJSONConvertPatternEditCrossPoint.Create());
            this.AddIDKJSONConverter(list, "property/userpreset/startup.json", IDKJSONConvertPatternItemMenuNoPort.Create());
        }

        /// <summary>
        /// Bitmap settings; background color, aspect ratio, position, input assign and divide
        /// memory use bitmap-specific patterns.
        /// </summary>
        private void AddIDKJSONConvertersOfBitmap(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/bitmap/bitmap_output.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/bitmap/background_color.json", IDKJSONConvertPatternBitmapBackgroundColor.Create());
            this.AddIDKJSONConverter(list, "property/bitmap/aspect_ratio.json", IDKJSONConvertPatternBitmapItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/bitmap/image_position.json", IDKJSONConvertPatternBitmapItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/bitmap/input_assign.json", IDKJSONConvertPatternBitmapInputAssign.Create());
            this.AddIDKJSONConverter(list, "property/bitmap/start_up_bitmap.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/bitmap/divide_memory.json", IDKJSONConvertPatternDevideMemory.Create());
        }

        /// <summary>
        /// Power-on settings; function command execution has its own pattern between two item menu
        /// converters.
        /// </summary>
        private void AddIDKJSONConvertersOfPowerOnSettings(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/poweronsettings/start_up_mode.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/poweronsettings/function_cmd_exe.json", IDKJSONConvertPatternFunctionCmdExe.Create());
            this.AddIDKJSONConverter(list, "property/poweronsettings/button_lock.json", IDKJSONConvertPatternItemMenu.Create());
        }

        /// <summary>
        /// System settings, added last; auto_reload reuses the "OffOn" and "Count" keys that other
        /// settings in this factory also use.
        /// </summary>
        private void AddIDKJSONConvertersOfSystemSettings(List<IDKJSONConverter> list)
        {
            this.AddIDKJSONConverter(list, "property/systemsettings/switching_mode.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/systemsettings/window_input.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/systemsettings/button_lock_target.json", IDKJSONConvertPatternButtonLockTarget.Create());
            this.AddIDKJSONConverter(list, "property/systemsettings/beep_sound.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/systemsettings/alarm.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/systemsettings/advanced_menu.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/systemsettings/power_save_mode.json", IDKJSONConvertPatternItemMenu.Create());
            this.AddIDKJSONConverter(list, "property/systemsettings/button_hold_time.json", IDKJSONConvertPatternButtonHoldTime.Create());
            this.AddIDKJSONConverter(list, "property/systemsettings/auto_reload.json", IDKJSONConvertPatternItemMenuAndValueMenu.Create("OffOn", "Count"));
            this.AddIDKJSONConverter(list, "property/systemsettings/function_assign.json", IDKJSONConvertPatternFunctionAsssign.Create());
        }
    }
}
