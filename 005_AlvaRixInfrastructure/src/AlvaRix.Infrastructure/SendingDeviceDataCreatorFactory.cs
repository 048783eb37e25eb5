/*
 * Builds, for one product model, a SendingDeviceDataCreator for each JSON converter that the
 * injected factory groups for that model, and pairs each converter with the port IDs it may
 * address. Ports come from the fixed SpecificPorts table when the converter's URL is listed there.
 * Otherwise they are read from a port.json entry stored in the ProductModelUnit next to the
 * converter's URL. Within that entry, the converter's PortTypeIndex selects one port list, and
 * inactive ports are filtered out.
 */
using BRIVIRIO.Product;

using AlvaRix.Domain;
using AlvaRix.Utilities;

using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Infrastructure
{
    public class SendingDeviceDataCreatorFactory
    {
        private IDKJSONConverterGroupFactory ConverterGroupFactory { get; set; }
        /// <summary>
        /// Converter URLs whose ports are fixed here instead of looked up; GetPorts checks this
        /// table before it reads any port.json.
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string[]>> SpecificPorts = new List<KeyValuePair<string, string[]>>{
            new KeyValuePair<string, string[]>("property/image_input_mode.json", new[]{ "window1", "window2", "window3", "window4" })
        };
        public SendingDeviceDataCreatorFactory(IDKJSONConverterGroupFactory converterGroupFactory)
        {
            this.ConverterGroupFactory = converterGroupFactory;
        }
        /// <summary>
        /// 機種ごとに使用できる関数が異なる
        /// </summary>
        public SendingDeviceDataCreatorGroup Create(ProductModelUnit productModelUnit)
        {
            var converterGroup = this.ConverterGroupFactory.Create(productModelUnit);
            var creators = new List<SendingDeviceDataCreator>();
            var productID = productModelUnit.ProductID;
            // An exception from any converter ends the loop: creators built before it are kept,
            // the rest are dropped, and only the message is written to the console.
            try
            {
                foreach (var converter in converterGroup)
                {
                    var url = converter.URL;
                    var ports = GetPorts(converter, productModelUnit);
                    var creator = new SendingDeviceDataCreator(productID, converter, ports);
                    creators.Add(creator);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return new SendingDeviceDataCreatorGroup(creators);
        }

        // ポートタイプが返ってくる
        // とりうる値：window1, window2, window3, window4, 後は指定
        private string[] GetPorts(IDKJSONConverter converter, ProductModelUnit productModelUnit)
        {
            var converterURL = converter.URL;
            if (SpecificPorts.Any(pair => pair.Key == converterURL))
            {
                return SpecificPorts.First(pair => pair.Key == converterURL).Value;
            }
            // For URL "property/image/x.json" and ProductID "P1", the key is
            // "property/image/port.json" and the lookup key is "P1,property/image/port.json"; a
            // URL without a slash gives "/port.json".
            var urlSplited = converterURL.Split('/');
            var key = string.Join("/", urlSplited.Take(urlSplited.Length - 1)) + "/port.json";
            var portsKey = string.Join(",", new[] { productModelUnit.ProductID, key });
            dynamic ports = productModelUnit.GetValue(portsKey);

            var result = new List<string>();
            // Without a PortType property, the converter gets an empty port array rather than an
            // error.
            if (!DynamicHelper.ExistProperty(ports, "PortType"))
            {
                return result.ToArray();
            }

            // PortTypeIndex selects which PortType entry lists this converter's ports; an index
            // beyond the entries throws into Create's catch.
            var portIndex = converter.PortTypeIndex;
            foreach (var port in ports.PortType[portIndex].Port)
            {
                if (!ValidateActivePort(port))
                {
                    continue;
                }

                string id = GetID(port);
                result.Add(id);
            }
            return result.ToArray();
        }

        /// <summary>
        /// A port with no active member, or one whose value can't bind to bool, counts as active,
        /// so only ports whose active is false are skipped.
        /// </summary>
        private bool ValidateActivePort(dynamic port)
        {
            try
            {
                return port.active;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return true;
            }
        }

        /// <summary>
        /// A port with no id member yields an empty string, which GetPorts still adds to the
        /// result.
        /// </summary>
        private string GetID(dynamic port)
        {
            try
            {
                return port.id;
            }
            catch(Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return string.Empty;
            }
        }
    }
}
