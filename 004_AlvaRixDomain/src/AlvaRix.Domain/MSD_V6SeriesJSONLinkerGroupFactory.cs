/*
 * Builds the property linker group for the series keyed "MSD-V6". Create adds linkers, each
 * pairing a base property path with a target path and a link pattern. These include image crop
 * links and control-command linkers generated from the fetcher's "CommandEdit", "CommandLink" and
 * "ReplyCommand" property names. The finished list goes through the version events loaded for the
 * key in the constructor and is then wrapped with the product ID and dispatcher. Private getters
 * hand the position, size and crop JSON to the resolution pattern as delegates.
 */
using BRIVIRIO.Product;
using System;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    class MSD_V6SeriesJSONLinkerGroupFactory : IJSONLinkerGroupFactory
    {
        /// <summary>
        /// Every linker built here shares this fetcher for JSON, port indexes, resolution, property
        /// names, version and product ID.
        /// </summary>
        ModelSeriesJSONFetcher JSONFetcher { get; set; }

        BRIVIRIOFlux.Dispatcher Dispatcher { get; set; }

        ForLinkersVersionEventGroup ForLinkersVersionEvents { get; set; }

        /// <summary>
        /// Key selects the version events in the constructor, so it must match the key their
        /// factory expects.
        /// </summary>
        public string Key { get { return "MSD-V6"; } }

        public MSD_V6SeriesJSONLinkerGroupFactory(ModelSeriesJSONFetcher modelSeriesJSONFetcher, BRIVIRIOFlux.Dispatcher dispatcher)

        {
            JSONFetcher = modelSeriesJSONFetcher;

            Dispatcher = dispatcher;

            // Events are loaded once and reused by every Create call on this instance.
            ForLinkersVersionEvents = ForLinkersVersionEventGroupFactory.Create(Key);
        }

        /// <summary>
        /// Linkers are appended in a fixed order, and the version events see that order only after
        /// the last linker is added.
        /// </summary>
        public BRIVIRIOPropertyLinkerGroup Create()
        {
            var brivirioPropertyLinkers = new List<BRIVIRIOPropertyLinker>();

            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/systemsettings/advanced_menu.json", "property/property_product.json", IDKJSONLinkPatternAdvanceMenu.Create());

            // Button lock links in both directions. The reverse pair, with the same pattern, is
            // added near the end.
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/crosspoint/button_lock.json", "property/systemsettings/button_lock_target.json", IDKJSONLinkPatternButtonLockToButtonLockTarget.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/crosspoint/name_edit.json", "property/crosspoint/channel_select.json", IDKJSONLinkPatternNameEditToChannelSelect.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/crosspoint/name_edit.json", "property/crosspoint/pinp_pattern_select.json", IDKJSONLinkPatternNameEditToPatternSelect.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/crosspoint/name_edit.json", "property/crosspoint/function.json", IDKJSONLinkPatternNameEditToFunction.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/crosspoint/name_edit.json", "property/property_product.json", IDKJSONLinkPatternNameEditToProduct.Create());
            // Crosspoint channel selection and the PinP window display are linked each way with
            // their plain Create patterns.
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/crosspoint/channel_select.json", "property/outputimage/pinp_window_display.json", IDKJSONLinkPatternCrossPointPinP.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/outputimage/pinp_window_display.json", "property/crosspoint/channel_select.json", IDKJSONLinkPatternPinPDisplay.Create());

            //図形系
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/outputimage/resolution.json", "property/outputimage/output_image_disp.json", IDKJSONLinkPatternResolutionToImageDisp.Create(JSONFetcher.GetResolution, GetPosition, GetSize, GetCrop));
            // Position, size and crop each drive output_image_disp and read the current resolution
            // through the fetcher delegate.
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/outputimage/image_position.json", "property/outputimage/output_image_disp.json", IDKJSONLinkPatternPositionToImageDisp.Create(JSONFetcher.GetResolution));
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/outputimage/image_size.json", "property/outputimage/output_image_disp.json", IDKJSONLinkPatternSizeToImageDisp.Create(JSONFetcher.GetResolution));
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/outputimage/image_crop.json", "property/outputimage/output_image_disp.json", IDKJSONLinkPatternCropToImageDisp.Create(JSONFetcher.GetResolution));

            //control command
            List<string> commandEditProperties = JSONFetcher.GetPropertyNames("CommandEdit");
            // Both lists come from the fetcher by group name. If a list is empty, the loops below
            // add nothing for it.
            List<string> commandLinkProperties = JSONFetcher.GetPropertyNames("CommandLink");
            foreach (var commandEditPropertyName in commandEditProperties)
            {
                // The numeric part of the file name is shifted to start at 1, so
                // "property/controlcommand/cmd_5.json" gives "5" and then 6. Any other name shape
                // makes int.Parse throw and stops Create.
                int commandNumber = int.Parse(commandEditPropertyName
                   .Replace("property/controlcommand/cmd_", "")
                   .Replace(".json", "")) + 1;

                // Each edit property links to every CommandLink property. For example, 3 edits and
                // 2 links give 6 linkers.
                foreach (var commandLinkPropertyName in commandLinkProperties)
                {
                    AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers,
                        commandEditPropertyName,
                        commandLinkPropertyName,
                        IDKJSONLinkPatternControlCommandToCommandLink.Create(commandNumber));
                }
            }
            List<string> replyCommandProperties = JSONFetcher.GetPropertyNames("ReplyCommand");
            foreach (var replyCommandPropertyName in replyCommandProperties)
            {
                // The reply number is parsed the same way: "property/controlcommand/reply_0.json"
                // gives 1.
                int replyCommandNumber = int.Parse(replyCommandPropertyName
                                    .Replace("property/controlcommand/reply_", "")
                                    .Replace(".json", "")) + 1;

                // One linker to reply_check.json is added for each CommandLink name, so the number
                // added equals the number of link names.
                foreach (var commandLinkPropertyName in commandLinkProperties)
                {
                    AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers,
                        replyCommandPropertyName,
                        "property/controlcommand/reply_check.json",
                        IDKJSONLinkPatternReplyCommandToReplyCheck.Create(replyCommandNumber));
                }
            }

            // All ordered pairs of distinct CommandLink names are linked. For example, n names
            // give n × (n − 1) linkers, so 4 names give 12.
            foreach (var commandLinkPropertyName1 in commandLinkProperties)
            {
                foreach (var commandLinkPropertyName2 in commandLinkProperties)
                {
                    if (commandLinkPropertyName2 != commandLinkPropertyName1)
                    {
                        AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers,
                            commandLinkPropertyName1,
                            commandLinkPropertyName2,
                            IDKJSONLinkPatternInvalidDuration.Create());
                    }
                }
            }

            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/userpreset/store_pinp_pattern.json", "property/crosspoint/pinp_pattern_select.json", IDKJSONLinkPatternStorePinPPatternToPinPPatternSelect.Create());

            // divide_memory drives seven bitmap and output-settings targets.
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/bitmap/divide_memory.json", "property/bitmap/bitmap_area.json", IDKJSONLinkPatternDivideMemoryToBitmapArea.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/bitmap/divide_memory.json", "property/bitmap/send_bitmap.json", IDKJSONLinkPatternDivideMemoryToSendingBitmap.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/bitmap/divide_memory.json", "property/outputsettings/no_signal_image.json", IDKJSONLinkPatternDivideMemoryToNoSignalImage.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/bitmap/divide_memory.json", "property/bitmap/bitmap_output.json", IDKJSONLinkPatternDivideMemoryToBitmapOutput.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/bitmap/divide_memory.json", "property/bitmap/input_assign.json", IDKJSONLinkPatternDivideMemoryToInputAssign.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/bitmap/divide_memory.json", "property/bitmap/start_up_bitmap.json", IDKJSONLinkPatternDivideMemoryToStartupBitmap.Create());
            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/bitmap/divide_memory.json", "property/bitmap/save_info.json", IDKJSONLinkPatternDivideMemoryToSaveInfo.Create());

            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/systemsettings/button_lock_target.json", "property/crosspoint/button_lock.json", IDKJSONLinkPatternButtonLockToButtonLockTarget.Create());

            AddBRIVIRIOPropertyLinker(brivirioPropertyLinkers, "property/systemsettings/function_assign.json", "property/crosspoint/function.json", IDKJSONLinkPatternFunctionAssignToFunction.Create());

            // Runs after every addition so the version events get the whole list before it is
            // wrapped.
            ReplaceJSONLinkerInVersion(brivirioPropertyLinkers);

            // The group receives the list the events just processed, along with the fetcher's
            // product ID and the dispatcher.
            return new BRIVIRIOPropertyLinkerGroup(brivirioPropertyLinkers, JSONFetcher.ProductID, Dispatcher);
        }

        /// <summary>
        /// All linkers receive the fetcher's GetPortIndex and GetJson as delegates, not values read
        /// now.
        /// </summary>
        private void AddBRIVIRIOPropertyLinker(List<BRIVIRIOPropertyLinker> list,
            string basePropertyName, string targetPropertyName, IDKJSONLinkPattern pattern)
        {
            list.Add(
                BRIVIRIOPropertyLinker.CreateFromIDKJSONLinkPattern(
                    basePropertyName,
                    targetPropertyName,
                    pattern,
                    JSONFetcher.GetPortIndex,
                    JSONFetcher.GetJson));
        }

        private void ReplaceJSONLinkerInVersion(List<BRIVIRIOPropertyLinker> list)
        {
            ForLinkersVersionEvents.ApplyEventToLinkers(list, JSONFetcher);
        }

        /// <summary>
        /// Position, size and crop getters are passed as delegates, so each reads its JSON only
        /// when the pattern invokes it.
        /// </summary>
        object GetPosition()
        {
            return JSONFetcher.GetJson("property/outputimage/image_position.json");
        }

        object GetSize()
        {
            return JSONFetcher.GetJson("property/outputimage/image_size.json");
        }

        object GetCrop()
        {
            return JSONFetcher.GetJson("property/outputimage/image_crop.json");
        }

    }
}
