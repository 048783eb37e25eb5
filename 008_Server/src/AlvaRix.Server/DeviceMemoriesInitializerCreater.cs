/*
 * Builds a DeviceMemoryInitializer with three memory groups (video, audio and output), each with a
 * target and count read for "ICP-V4" and its own recall callback. The video callback copies
 * crosspoint channel selections from a stored memory into the current device settings and
 * dispatches the whole channel_select.json object through the Dispatcher. The audio and output
 * callbacks walk property paths, convert each stored JSON value into property API data using the
 * model's ports, and push each item through ProductModelUnitGroupService.Update. Every callback
 * returns at once when the payload has no memory. The services injected in the constructor are
 * shared by all callbacks.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using BRIVIRIOFlux;

namespace AlvaRix.Server
{
    /// <summary>
    /// 装置のメモリ関連のエンティティを作成する
    /// </summary>
    internal class DeviceMemoriesInitializerCreater
    {
        private Dispatcher Dispatcher { get; set; }
        private ProductModelUnitGroupService ProductModelUnitGroupService { get; set; }
        private IDKJSONConverterGroupFactory ConverterGroupFactory { get; set; }
        private ModelSeriesJSONFetcherFactory ModelSeriesJSONFetcherFactory { get; set; }
        /// <summary>
        /// Not used by this class except to be handed unchanged to the initializer built in Create.
        /// </summary>
        private IProductModelUnitCreatable? ProductModelUnitCreatable { get; set; }

        public DeviceMemoriesInitializerCreater(Dispatcher dispacher, ProductModelUnitGroupService productModelUnitGroupService, IDKJSONConverterGroupFactory converterGroupFactory, ModelSeriesJSONFetcherFactory modelSeriesJSONFetcherFactory, IProductModelUnitCreatable productModelUnitCreatable)
        {
            Dispatcher = dispacher;
            ProductModelUnitGroupService = productModelUnitGroupService;
            ConverterGroupFactory = converterGroupFactory;
            ModelSeriesJSONFetcherFactory = modelSeriesJSONFetcherFactory;
            ProductModelUnitCreatable = productModelUnitCreatable;
        }
        public DeviceMemoryInitializer Create()
        {
            var deviceMemoryTargetReader = new DeviceMemoryTargetReader();
            // Each DTO's callback is a method group bound to this instance, so it uses this
            // object's injected services whenever it is invoked later.
            var deviceMemoryGroups = new System.Collections.Generic.List<DeviceMemoryGroupDto>() {
                new DeviceMemoryGroupDto(
                    DeviceMemoryType.Video,
                    deviceMemoryTargetReader.ReadTarget(DeviceMemoryType.Video,"ICP-V4"),
                    Recall,
                    deviceMemoryTargetReader.ReadCount(DeviceMemoryType.Video,"ICP-V4")),

                new DeviceMemoryGroupDto(
                    DeviceMemoryType.Audio,
                    deviceMemoryTargetReader.ReadTarget(DeviceMemoryType.Audio,"ICP-V4"),
                    RecallIfNeededLoadCrossPoint,
                    deviceMemoryTargetReader.ReadCount(DeviceMemoryType.Audio,"ICP-V4")),

                new DeviceMemoryGroupDto(
                    DeviceMemoryType.Output,
                    deviceMemoryTargetReader.ReadTarget(DeviceMemoryType.Output,"ICP-V4"),
                    RecallToOutput,
                    deviceMemoryTargetReader.ReadCount(DeviceMemoryType.Output,"ICP-V4")),
            };

            var deviceMemoryGroupDtoGroup = new DeviceMemoryGroupDtoGroup(deviceMemoryGroups);

            var initializer = new DeviceMemoryInitializer(ProductModelUnitCreatable, deviceMemoryGroupDtoGroup);
            return initializer;
        }

        /// <summary>
        /// メモリの呼び出しアクション
        /// </summary>
        private void Recall(RecallActionPayload recallActionPayload)
        {
            var memory = recallActionPayload.Memory;
            if (memory == null)
            {
                return;
            }

            var deviceSettings = recallActionPayload.DeviceSettings;

            dynamic memoryCorssPointChannelGroup = memory
                .GetValueFromProprtyName("property/crosspoint/channel_select.json");

            dynamic currentCrossPointChannnelGroup
                = deviceSettings.GetValueFromProprtyName("property/crosspoint/channel_select.json");

            // The loop bound comes from the current settings, not the memory, so the memory's
            // Param_Video must have at least as many entries as the current one.
            int targetIndex = currentCrossPointChannnelGroup.Output.Param_Video.Count;
            for (int i = 0; i < targetIndex; i++)
            {
                dynamic memoryChannel = memoryCorssPointChannelGroup.Output.Param_Video[i].Current;
                // A negative stored channel leaves that output's current selection untouched. For
                // example, memory values [2, -1, 0] over current [5, 5, 5] give [2, 5, 0].
                if (memoryChannel.Value < 0)
                {
                    continue;
                }
                currentCrossPointChannnelGroup.Output.Param_Video[i].Current = memoryChannel;
            }

            // Only the first audio entry is recalled, with the same rule that negative values are
            // skipped.
            dynamic memoryAudioChannel = memoryCorssPointChannelGroup.Output.Param_Audio[0].Current;
            if (0 <= memoryAudioChannel.Value)
            {
                currentCrossPointChannnelGroup.Output.Param_Audio[0].Current = memoryAudioChannel;
            }

            // The whole modified group is dispatched once under the device's resolved path, so
            // outputs that were skipped are sent with their existing values.
            string jsonCrossPointChannel = PropertyPath
                .CreatePath(deviceSettings, "property/crosspoint/channel_select.json");
            Dispatcher.Dispatch(jsonCrossPointChannel, currentCrossPointChannnelGroup);
        }

        /// <summary>
        /// メモリの呼び出しアクション。
        /// タグでクロスポイントが指定されていれば、そのプロパティも読み込む
        /// </summary>
        private void RecallIfNeededLoadCrossPoint(RecallActionPayload recallActionPayload)
        {
            var memory = recallActionPayload.Memory;
            if (memory == null)
            {
                return;
            }

            var propertyPaths = new System.Collections.Generic.List<string>();
            var deviceSettings = recallActionPayload.DeviceSettings;
            var tag = recallActionPayload.Tag;
            // The payload's names are copied into a new list, so adding the tag path below does
            // not change the payload's own collection.
            propertyPaths.AddRange(recallActionPayload.PropertyNames);

            // "CROSSPOINT:" has no regex metacharacters, so this is a plain substring test
            // anywhere in the tag. Replace then removes every occurrence, turning
            // "CROSSPOINT:property/crosspoint/x.json" into "property/crosspoint/x.json".
            if (tag != null && System.Text.RegularExpressions.Regex.IsMatch(tag.ToString(),"CROSSPOINT:"))
            {
                var propertypath = tag.ToString().Replace("CROSSPOINT:","");
                propertyPaths.Add(propertypath);
            }

            // The converter group and model fetcher are built once per recall from the device
            // settings and reused for every path.
            var converterGroup = ConverterGroupFactory.Create(deviceSettings);
            var modelFetcher = ModelSeriesJSONFetcherFactory.Create(deviceSettings);
            foreach (var propertyPath in propertyPaths)
            {
                //更新するデータを取得
                dynamic value = memory.GetValueFromProprtyName(propertyPath);
                var converter = converterGroup.GetConverter(propertyPath);
                // The converter's URL and port type index choose which of the model's ports the
                // stored JSON is converted against.
                var ports = modelFetcher.GetPorts(converter.URL, converter.PortTypeIndex);

                //更新
                BRIVIRIOPropertyAPIData[] propertyData = converter.JSONToCurrentValue(ports, value);
                foreach (var data in propertyData)
                {
                    // Each update is keyed by the device's product ID and the same property path
                    // the value was read from.
                    ProductModelUnitGroupService.Update(deviceSettings.ProductID, propertyPath, data);
                }
            }
        }

        /// <summary>
        /// メモリの呼び出しアクション
        /// </summary>
        private void RecallToOutput(RecallActionPayload recallActionPayload)
        {
            var memory = recallActionPayload.Memory;
            if (memory==null)
            {
                return;
            }

            // Unlike the audio recall, only the payload's own property names are used here, and
            // the tag is ignored.
            var propertyPaths = recallActionPayload.PropertyNames;
            var deviceSettings = recallActionPayload.DeviceSettings;

            var converterGroup = ConverterGroupFactory.Create(deviceSettings);
            var modelFetcher = ModelSeriesJSONFetcherFactory.Create(deviceSettings);
            // The steps for each path match the audio recall: read the stored value, pick its
            // converter, fetch the ports, convert, then update each resulting item.
            foreach (var propertyPath in propertyPaths)
            {
                //更新するデータを取得
                dynamic value = memory.GetValueFromProprtyName(propertyPath);
                var converter = converterGroup.GetConverter(propertyPath);
                var ports = modelFetcher.GetPorts(converter.URL, converter.PortTypeIndex);

                //更新 
                BRIVIRIOPropertyAPIData[] propertyData = converter.JSONToCurrentValue(ports, value);
                foreach (var data in propertyData)
                {
                    ProductModelUnitGroupService.Update(deviceSettings.ProductID, propertyPath, data);
                }
            }

        }
    }
}
