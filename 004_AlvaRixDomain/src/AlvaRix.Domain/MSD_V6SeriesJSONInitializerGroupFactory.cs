/*
 * Builds the initializer group for the model series keyed by "MSD-V6". Create pairs each property
 * JSON path with an init pattern and wraps each pair in an IDKJSONInitializer. Each initializer
 * reads port indexes and JSON through the shared fetcher, and the finished list becomes one group.
 * Most entries are fixed paths grouped by settings category. The command edit, reply, link and
 * blinking entries come from names the fetcher reports at call time. Because Create itself calls
 * the fetcher, the fetcher must be able to answer when Create runs.
 */
using System;
using System.Collections.Generic;
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    /// <summary>
    /// MSD-V6シリーズのIDK用の値を初期化するJSONFiliter集合をまとめたオブジェクトを生成するクラス
    /// </summary>
    internal class MSD_V6SeriesJSONInitializerGroupFactory
        : IJSONInitializerGroupFactory
    {
        /// <summary>
        /// JSONInitializerGroupに対応づけられるモデルの識別文字列を返す。
        /// </summary>
        public string Key
        {
            get
            {
                // Fixed string that ties this factory's group to a model series. Every instance
                // returns the same key.
                return "MSD-V6";
            }
        }

        private ProductModelUnit ProductModelUnit
        {
            get;
            set;
        }

        private ModelSeriesJSONFetcher JSONFetcher
        {
            get;
            set;
        }

        public MSD_V6SeriesJSONInitializerGroupFactory(
                    ModelSeriesJSONFetcher modelSeriesJSONFetcher)
        {
            // This fetcher is the only data source. Create passes its methods as delegates, so
            // every initializer built there reads from this one object.
            JSONFetcher = modelSeriesJSONFetcher;
        }

        /// <summary>
        /// 対応するシリーズのJSONInitializerグループを生成して返す。
        /// </summary>
        /// <returns>生成したJSONInitializerグループ。</returns>
        public IDKJSONInitializerGroup Create()
        {
            // Entries are added in exactly the order of the calls below. The four loops near the
            // end add a variable number of entries, so the list length is not fixed.
            List<IDKJSONInitializer> initializerList = new List<IDKJSONInitializer>();
            // One pattern type can appear with different arguments: standby_mode passes index 1
            // and switching_mode passes index 0 to the same factory method.
            AddIDKJSONInitializer(initializerList, "property/crosspoint/standby_mode.json"         , IDKJSONInitPattern1.Create(index: 1 ));
            AddIDKJSONInitializer(initializerList, "property/crosspoint/switching_mode.json"       , IDKJSONInitPattern1.Create(index: 0 ));
            AddIDKJSONInitializer(initializerList, "property/crosspoint/channel_select.json"       , IDKJSONInitPatternChannelSelect.Create());
            AddIDKJSONInitializer(initializerList, "property/crosspoint/button_lock.json"          , IDKJSONInitPatternButtonLock.Create());
            // Unlike the other entries, name_edit fetches its default JSON immediately, while
            // Create runs, and hands that value to its pattern. The path is written twice on this
            // line, so a change to it must update both strings.
            AddIDKJSONInitializer(initializerList, "property/crosspoint/name_edit.json"            , IDKJSONInitPatternNameEdit.Create(this.JSONFetcher.GetDefaultJson("property/crosspoint/name_edit.json")));
                                                                    
            // Port entries with no index argument rely on the default of Create().
            AddIDKJSONInitializer(initializerList, "property/outputimage/resolution.json"          , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputimage/aspect_ratio.json"        , IDKJSONInitPatternPort.Create());
            // CreateLinkOn takes one value argument. Background color passes 0, while input and
            // output contrast below pass 100.
            AddIDKJSONInitializer(initializerList, "property/outputimage/background_color.json"    , IDKJSONInitPatternColor.CreateLinkOn(0));
            // This pattern takes two string keys, here TestPattern and Scroll. Later entries of
            // the same type pass different keys and sometimes two extra integers.
            AddIDKJSONInitializer(initializerList, "property/outputimage/test_pattern.json"        , IDKJSONInitPatternItemMenuOrValueMenu.Create("TestPattern", "Scroll"));
            AddIDKJSONInitializer(initializerList, "property/outputimage/image_position.json"      , IDKJSONInitPatternPositionAndCrop.Create());
            // Size here is a function of an index rather than a single value. Even indexes give
            // 10000 and odd ones give 2000, so i = 0 gives 10000, i = 1 gives 2000 and i = 2 gives
            // 10000 again. The input image size entry below uses the constant overload with 10000
            // instead.
            AddIDKJSONInitializer(initializerList, "property/outputimage/image_size.json"          , IDKJSONInitPatternSize.Create(i => (i % 2 == 0 ? 10000 : 2000)));
            AddIDKJSONInitializer(initializerList, "property/outputimage/image_crop.json"          , IDKJSONInitPatternPositionAndCrop.Create());
            AddIDKJSONInitializer(initializerList, "property/outputimage/pinp_window_display.json" , IDKJSONInitPatternPort.Create());
            // The display pattern receives four functions rather than data: resolution from the
            // fetcher, and position, size and crop through the private getters below. Passing
            // method groups calls nothing here. The JSON is read only when the pattern invokes
            // them, so it reflects the fetcher's state at that moment.
            AddIDKJSONInitializer(initializerList, "property/outputimage/output_image_disp.json"   , IDKJSONInitPatternOutputImageDisp.Create(this.JSONFetcher.GetResolution, this.GetPosition, this.GetSize, GetCrop));
                                                                
            // The optional index differs from entry to entry: 1 here, 3 for hdcp_output_mode and
            // signal_format. Entries without it use the default.
            AddIDKJSONInitializer(initializerList, "property/outputsettings/output_signal.json"               , IDKJSONInitPatternPort.Create(index:1 ));
            AddIDKJSONInitializer(initializerList, "property/outputsettings/video_mute.json"                  , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputsettings/follow_sink_edid.json"            , IDKJSONInitPatternPort.Create(index:1 ));
            // Same pattern type with the key pair OffOn and Count. hdcp_retry below pairs Retry
            // with Count.
            AddIDKJSONInitializer(initializerList, "property/outputsettings/no_signal_output.json"            , IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count"));
            AddIDKJSONInitializer(initializerList, "property/outputsettings/hdcp_output_mode.json"            , IDKJSONInitPatternPort.Create(index:3 ));
            AddIDKJSONInitializer(initializerList, "property/outputsettings/hdcp_retry.json"                  , IDKJSONInitPatternItemMenuOrValueMenu.Create("Retry", "Count"));
            AddIDKJSONInitializer(initializerList, "property/outputsettings/output_signal_equalization.json"  , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputsettings/signal_format.json"               , IDKJSONInitPatternPort.Create(index:3 ));
            AddIDKJSONInitializer(initializerList, "property/outputsettings/deep_color.json"                  , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputsettings/edid_err_output_mode.json"        , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputsettings/cec_connection.json"              , IDKJSONInitPatternPort.Create());
            // Same keys as no_signal_output, plus the integers 0 and 2. no_input_monitoring and
            // auto_reload pass their own pairs, 1 and 10000 and 1 and 5.
            AddIDKJSONInitializer(initializerList, "property/outputsettings/hotplug_off_mask.json"            , IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 0, 2));
            AddIDKJSONInitializer(initializerList, "property/outputsettings/no_signal_image.json"             , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputsettings/video_switching_effect.json"      , IDKJSONInitPatternPort.Create());
            // Value entries may pass a starting value, positionally here as 350 or by name as
            // initValue below. Entries that call Create() with no argument rely on its default.
            AddIDKJSONInitializer(initializerList, "property/outputsettings/switching_effect_speed.json"      , IDKJSONInitPatternValue.Create(350));
            AddIDKJSONInitializer(initializerList, "property/outputsettings/wipe_effect_color.json"           , IDKJSONInitPatternColor.Create(0));
                                                                   
            // Input image entries reuse the same pattern types as the output image group, except
            // for the display entry, which has no counterpart here.
            AddIDKJSONInitializer(initializerList, "property/inputimage/aspect_ratio.json"         , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/inputimage/aspect_ratio_control.json" , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/inputimage/overscan.json"             , IDKJSONInitPatternValue.Create(initValue:100));
            AddIDKJSONInitializer(initializerList, "property/inputimage/image_position.json"       , IDKJSONInitPatternPositionAndCrop.Create());
            AddIDKJSONInitializer(initializerList, "property/inputimage/image_size.json"           , IDKJSONInitPatternSize.Create(10000));
            AddIDKJSONInitializer(initializerList, "property/inputimage/image_crop.json"           , IDKJSONInitPatternPositionAndCrop.Create());
                                                                
            // The extra integers for this entry are 1 and 10000, unlike the 0 and 2 given to
            // hotplug_off_mask.
            AddIDKJSONInitializer(initializerList, "property/inputsettings/no_input_monitoring.json"  , IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 1, 10000));
            AddIDKJSONInitializer(initializerList, "property/inputsettings/hdcp_input_mode.json"      , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/inputsettings/input_signal_equalization.json", IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/inputsettings/interruption_detection.json" , IDKJSONInitPatternPort.Create());
            // ItemMenues takes two menu keys, here Mode and Aspect. The audio test_tone entry uses
            // the same pattern with TestTone and ToneSpeaker.
            AddIDKJSONInitializer(initializerList, "property/inputsettings/signal_setting_mode.json"  , IDKJSONInitPatternItemMenues.Create("Mode", "Aspect"));
            AddIDKJSONInitializer(initializerList, "property/inputsettings/input_connector.json"      , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/inputsettings/hdbt_long_reach_mode.json" , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/inputsettings/power_supply.json"         , IDKJSONInitPatternPort.Create());

            // Input timing entries use the same position-and-crop pattern as the image position
            // and crop entries.
            AddIDKJSONInitializer(initializerList, "property/inputtiming/start_position.json"       , IDKJSONInitPatternPositionAndCrop.Create());
            AddIDKJSONInitializer(initializerList, "property/inputtiming/active.json"               , IDKJSONInitPatternPositionAndCrop.Create());

            // Both priority lists use the enumerable-menu pattern with the same key, InputPort.
            AddIDKJSONInitializer(initializerList, "property/autoswitching/signal_on_priority.json" , IDKJSONInitPatternEnumerableMenu.Create("InputPort"));
            AddIDKJSONInitializer(initializerList, "property/autoswitching/signal_off_priority.json", IDKJSONInitPatternEnumerableMenu.Create("InputPort"));
            AddIDKJSONInitializer(initializerList, "property/autoswitching/ignoring_duration.json"   , IDKJSONInitPatternValue.Create());
            AddIDKJSONInitializer(initializerList, "property/autoswitching/switching_mode.json"      , IDKJSONInitPatternPort.Create());

            AddIDKJSONInitializer(initializerList, "property/pictureadjustment/input_sharpness.json"   , IDKJSONInitPatternValue.Create());
            AddIDKJSONInitializer(initializerList, "property/pictureadjustment/input_brightness.json"  , IDKJSONInitPatternValue.Create(initValue:100));
            // Contrast uses the color pattern's CreateLinkOn with 100, not the value pattern that
            // brightness and saturation use with initValue 100.
            AddIDKJSONInitializer(initializerList, "property/pictureadjustment/input_contrast.json"    , IDKJSONInitPatternColor.CreateLinkOn(100));
            AddIDKJSONInitializer(initializerList, "property/pictureadjustment/input_hue.json"         , IDKJSONInitPatternValue.Create());
            AddIDKJSONInitializer(initializerList, "property/pictureadjustment/input_saturation.json"  , IDKJSONInitPatternValue.Create(initValue:100));
            AddIDKJSONInitializer(initializerList, "property/pictureadjustment/output_brightness.json" , IDKJSONInitPatternValue.Create(initValue:100));
            AddIDKJSONInitializer(initializerList, "property/pictureadjustment/output_contrast.json"   , IDKJSONInitPatternColor.CreateLinkOn(100));
            // Gamma passes 10 positionally, unlike the named initValue arguments above.
            AddIDKJSONInitializer(initializerList, "property/pictureadjustment/output_ganmma.json"      , IDKJSONInitPatternValue.Create(10));

            // Audio output_signal repeats the file name used under outputsettings but sits in
            // another folder, so the two paths stay distinct.
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/output_signal.json"       , IDKJSONInitPatternPort.Create(index:1 ));
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/output_level.json"        , IDKJSONInitPatternValue.Create());
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/mute.json"                , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/lip_sync.json"            , IDKJSONInitPatternValue.Create());
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/sampling_frequency.json"  , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/downmix.json"             , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/output_priority.json"     , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/test_tone.json"           , IDKJSONInitPatternItemMenues.Create("TestTone", "ToneSpeaker"));
            AddIDKJSONInitializer(initializerList, "property/outputaudiosettings/analog_output.json"       , IDKJSONInitPatternPort.Create());
                                                                       
            AddIDKJSONInitializer(initializerList, "property/inputaudiosettings/input_signal.json"         , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/inputaudiosettings/input_level_offset.json"   , IDKJSONInitPatternValue.Create());
            AddIDKJSONInitializer(initializerList, "property/inputaudiosettings/lip_sync.json"             , IDKJSONInitPatternValue.Create());
            AddIDKJSONInitializer(initializerList, "property/inputaudiosettings/audio_stable_wait.json"    , IDKJSONInitPatternPort.Create(index:1 ));

            AddIDKJSONInitializer(initializerList, "property/edidsettings/edid_selection.json"     , IDKJSONInitPatternPort.Create());
            // The EDID resolution entry passes index 24, the largest index given to any port entry
            // in this method.
            AddIDKJSONInitializer(initializerList, "property/edidsettings/resolution.json"         , IDKJSONInitPatternPort.Create(index:24));
            AddIDKJSONInitializer(initializerList, "property/edidsettings/edid_signal_format.json" , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/edidsettings/frame_rate.json"         , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/edidsettings/edid_deep_color.json"    , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/edidsettings/audio_format.json"       , IDKJSONInitPatternAudioFormat.Create());
            // Audio format and speaker configuration each have a dedicated pattern type and take
            // no arguments.
            AddIDKJSONInitializer(initializerList, "property/edidsettings/speaker_configuration.json", IDKJSONInitPatternSpeakerConfiguration.Create());
                                                                     
            AddIDKJSONInitializer(initializerList, "property/rs232csettings/baud_rate.json"              , IDKJSONInitPatternPort.Create(index:1 ));
            AddIDKJSONInitializer(initializerList, "property/rs232csettings/data_bit_length.json"        , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/rs232csettings/parity.json"                 , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/rs232csettings/stop_bit.json"               , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/rs232csettings/communication_mode.json"     , IDKJSONInitPatternPort.Create());

            // LAN communication mode has its own pattern type, while the port number uses the
            // generic port pattern.
            AddIDKJSONInitializer(initializerList, "property/lansettings/lan_communication_mode.json"    , IDKJSONInitPatternLANCommunication.Create());
            AddIDKJSONInitializer(initializerList, "property/lansettings/lan_port_number.json"           , IDKJSONInitPatternPort.Create());
            // The three address entries share one pattern type and differ only in the key passed:
            // ip, subnet and gateway.
            AddIDKJSONInitializer(initializerList, "property/lansettings/ip_address.json"                , IDKJSONInitPatternAddress.Create("ip"));
            AddIDKJSONInitializer(initializerList, "property/lansettings/subnet_mask.json"               , IDKJSONInitPatternAddress.Create("subnet"));
            AddIDKJSONInitializer(initializerList, "property/lansettings/gateway.json"                   , IDKJSONInitPatternAddress.Create("gateway"));
            // Command edit entries are not fixed paths: each name the fetcher returns for
            // CommandEdit becomes its own entry with a fresh control command pattern. An empty
            // name list adds nothing, so the size of the group depends on the fetcher's data.
            foreach(string editName in JSONFetcher.GetPropertyNames("CommandEdit"))
            {
                AddIDKJSONInitializer(initializerList, editName , IDKJSONInitPatternControlCommand.Create());
            }
            // Reply command names are expanded the same way, each with its own reply pattern, and
            // they are added after all command edit entries.
            foreach(string replyName in JSONFetcher.GetPropertyNames("ReplyCommand"))
            {
                AddIDKJSONInitializer(initializerList, replyName , IDKJSONInitPatternReplyCommand.Create());
            }
            // Command link names follow, one new link pattern per name the fetcher returns.
            foreach(string linkName in JSONFetcher.GetPropertyNames("CommandLink"))
            {
                AddIDKJSONInitializer(initializerList, linkName , IDKJSONInitPatternCommandLink.Create());
            }
            // Names reported under BlinkingIlluminate get the execute-button pattern. These are
            // the last entries whose count varies.
            foreach(string excuteName in JSONFetcher.GetPropertyNames("BlinkingIlluminate"))
            {
                AddIDKJSONInitializer(initializerList, excuteName , IDKJSONInitPatternCommandExcuteButton.Create());
            }
                                                                     
            // User preset, bitmap, power-on and system settings entries come after all the dynamic
            // entries in the list.
            AddIDKJSONInitializer(initializerList, "property/userpreset/edit_cross_point.json"           , IDKJSONInitPatternEditCrossPoint.Create());
            AddIDKJSONInitializer(initializerList, "property/userpreset/startup.json"                    , IDKJSONInitPatternFunctionStartup.Create());

            AddIDKJSONInitializer(initializerList, "property/bitmap/bitmap_output.json"    , IDKJSONInitPatternPort.Create());
            // Bitmap background color and input assign have dedicated patterns. Aspect ratio and
            // image position share the bitmap item-menu pattern.
            AddIDKJSONInitializer(initializerList, "property/bitmap/background_color.json" , IDKJSONInitPatternBitmapBackgroundColor.Create());
            AddIDKJSONInitializer(initializerList, "property/bitmap/aspect_ratio.json"     , IDKJSONInitPatternBitmapItemMenu.Create());
            AddIDKJSONInitializer(initializerList, "property/bitmap/image_position.json"   , IDKJSONInitPatternBitmapItemMenu.Create());
            AddIDKJSONInitializer(initializerList, "property/bitmap/input_assign.json"     , IDKJSONInitPatternBitmapInputAssign.Create());
            AddIDKJSONInitializer(initializerList, "property/bitmap/start_up_bitmap.json"  , IDKJSONInitPatternPort.Create());

            // Power-on button_lock uses the generic port pattern, unlike the crosspoint
            // button_lock entry, which has its own pattern.
            AddIDKJSONInitializer(initializerList, "property/poweronsettings/start_up_mode.json"     , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/poweronsettings/function_cmd_exe.json"  , IDKJSONInitPatternFunctionCmdExe.Create());
            AddIDKJSONInitializer(initializerList, "property/poweronsettings/button_lock.json"       , IDKJSONInitPatternPort.Create());

            AddIDKJSONInitializer(initializerList, "property/systemsettings/switching_mode.json"    , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/systemsettings/window_input.json"      , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/systemsettings/button_lock_target.json", IDKJSONInitPatternButtonLockTarget.Create());
            AddIDKJSONInitializer(initializerList, "property/systemsettings/beep_sound.json"        , IDKJSONInitPatternPort.Create());
            // alarm and power_save_mode both pass index 1. The other system settings port entries
            // use the default.
            AddIDKJSONInitializer(initializerList, "property/systemsettings/alarm.json"             , IDKJSONInitPatternPort.Create(index:1 ));
            AddIDKJSONInitializer(initializerList, "property/systemsettings/advanced_menu.json"     , IDKJSONInitPatternPort.Create());
            AddIDKJSONInitializer(initializerList, "property/systemsettings/power_save_mode.json"   , IDKJSONInitPatternPort.Create(index:1 ));
            AddIDKJSONInitializer(initializerList, "property/systemsettings/button_hold_time.json"  , IDKJSONInitPatternButtonHoldTime.Create());
            // auto_reload reuses the OffOn and Count keys with the integers 1 and 5.
            AddIDKJSONInitializer(initializerList, "property/systemsettings/auto_reload.json"       , IDKJSONInitPatternItemMenuOrValueMenu.Create("OffOn", "Count", 1, 5));
            AddIDKJSONInitializer(initializerList, "property/systemsettings/function_assign.json"   , IDKJSONInitPatternFunctionAsssign.Create());
            
            // Each Create call builds a new list and new pattern instances, so groups from
            // separate calls share no initializer objects. They do share the one fetcher.
            return new IDKJSONInitializerGroup(initializerList);
        }

        /// <summary>
        /// IDKJSONInitializerをリストに追加する。
        /// </summary>
        /// <param name="list">追加先のリスト。</param>
        /// <param name="url">対象JSONファイルのURL。</param>
        /// <param name="pattern">設定するIDKJSONInitPattern。</param>
        private void AddIDKJSONInitializer(List<IDKJSONInitializer> list, string url, IDKJSONInitPattern pattern)
        {
            // Every initializer gets the same two fetcher methods as delegates, GetPortIndex and
            // GetJson. Port lookups and JSON reads for every entry therefore go through the one
            // fetcher, together with the url stored with that entry.
            list.Add(
                IDKJSONInitializer.CreateFromIDKJSONInitPattern(
                          url: url,
                          pattern: pattern,
                          getPortIndexMethod: this.JSONFetcher.GetPortIndex,
                          getJSONMethod: this.JSONFetcher.GetJson)
            );
        }

        /// <summary>
        /// URLの値を取得する。
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>結果の値。</returns>
        private object GetJson(string url)
        {
            // Used by the three getters below, each of which fixes one output image path.
            return this.JSONFetcher.GetJson(url);
        }

        /// <summary>
        /// 出力画像の位置JSONを返す。
        /// </summary>
        /// <returns>出力画像の位置JSON</returns>
        private object GetPosition()
        {
            // Reads the same path registered above for output image position, so the display
            // pattern sees that entry's JSON.
            return GetJson("property/outputimage/image_position.json");
        }
        
        /// <summary>
        /// 出力画像のサイズJSONを返す。
        /// </summary>
        /// <returns>出力画像のサイズJSON</returns>
        private object GetSize()
        {
            // Same idea for the output image size path. The JSON is read when the display pattern
            // calls this.
            return GetJson("property/outputimage/image_size.json");
        }

        /// <summary>
        /// 出力画像のクロップJSONを返す。
        /// </summary>
        /// <returns>出力画像のクロップJSON</returns>
        private object GetCrop()
        {
            // Same idea for the output image crop path. It completes the three getters handed to
            // the display pattern.
            return GetJson("property/outputimage/image_crop.json");
        }
    }
}
