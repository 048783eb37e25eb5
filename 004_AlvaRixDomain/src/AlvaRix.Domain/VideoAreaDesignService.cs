/*
 * Maps a device's product model to a registered implementation and returns what it produces: a
 * video area design group, that group factory's target property names, or an add-item pattern.
 * Each lookup finds the entry in ProductAndKeys.Keys whose Product matches the model. It takes
 * that entry's VideoAreaDesignService string as a key and instantiates the implementing type whose
 * Key property equals it. SetDependency must supply the pairs before any lookup.
 */
using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AlvaRix.Domain
{
    public class VideoAreaDesignService : IProductAndKeyPairsDependency
    {
        private BRIVIRIOResolutionPixelGroupFactory ResolutionPixelGroupFactory { get; set; }

        public string Tag { get; } = "VideoAreaDesignService";

        /// <summary>
        /// Read dynamically as an object with a Keys list whose entries expose Product and
        /// VideoAreaDesignService.
        /// </summary>
        public dynamic ProductAndKeys { get; set; }

        public VideoAreaDesignGroup CreateGroup(Device device)
        {
            // Finds the entry whose Product equals the device's product model; this runs outside
            // the try, so only the factory lookup below is covered by the catch.
            int index = DynamicHelper.ForIndex(ProductAndKeys.Keys, new Func<dynamic, bool>(data => data.Product == device.DeviceSettings.ProductModel));
            string key = ProductAndKeys.Keys[index].VideoAreaDesignService;

            try
            {
                // Instantiates the IVideoAreaDesignGroupFactory implementation whose Key equals
                // the configured key; a KeyNotFoundException here yields null instead of a group.
                var factory = TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IVideoAreaDesignGroupFactory>("Key", key);
                // Passes on whatever SetResolutionPixelGroupFactory stored, so that setter is
                // meant to run before this call.
                factory.SetResolutionPixelGroupFactory(ResolutionPixelGroupFactory);

                return factory.Create(device);
            }
            catch(KeyNotFoundException ex)
            {
                return null;
            }
        }

        public ReadOnlyCollection<string> GetTargetProperties(Device device)
        {
            int index = DynamicHelper.ForIndex(ProductAndKeys.Keys, new Func<dynamic, bool>(data => data.Product == device.DeviceSettings.ProductModel));
            string key = ProductAndKeys.Keys[index].VideoAreaDesignService;

            try
            {
                var factory = TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IVideoAreaDesignGroupFactory>("Key", key);
                factory.SetResolutionPixelGroupFactory(ResolutionPixelGroupFactory);

                return factory.TargetProperties;
            }
            catch (KeyNotFoundException ex)
            {
                return null;
            }
        }

        public IVideoAreaDesignAddItemPattern CreateAddItemPattern(ProductModelUnit deviceSettings)
        {
            int index = DynamicHelper.ForIndex(ProductAndKeys.Keys, new Func<dynamic, bool>(data => data.Product == deviceSettings.ProductModel));
            string key = ProductAndKeys.Keys[index].VideoAreaDesignService;

            try
            {
                // Unlike the factory methods, this gets no resolution pixel group factory and
                // reads the model straight from the given settings.
                return TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IVideoAreaDesignAddItemPattern>("Key", key);
            }
            catch (KeyNotFoundException ex)
            {
                return null;
            }
        }


        /// <summary>
        /// 製品とキーのペアを設定するメソッド
        /// </summary>
        /// <param name="productAndKeyPairs">PIDおよびキーのペアを格納したコレクションまたはオブジェクトを指定します。</param>
        public void SetDependency(object productAndKeyPairs)
        {
            ProductAndKeys = productAndKeyPairs;
        }

        public void SetResolutionPixelGroupFactory(BRIVIRIOResolutionPixelGroupFactory resolutionPixelGroupFactory)
        {
            ResolutionPixelGroupFactory = resolutionPixelGroupFactory;
        }

        public ImpletentedValidationResult ValidateKeys(string[] keys)
        {
            var impletents = TypeHelper.GetImplementInstances<IVideoAreaDesignGroupFactory>();
            var result = new ImpletentedValidationResult();

            foreach (var impletentedInstance in impletents)
            {
                var key = impletentedInstance.Key;
                // Collects each implemented factory key absent from the given array, e.g. keys
                // {"A"} with factories A and B gives a result holding only B.
                if (!keys.Any(s => s == impletentedInstance.Key))
                {
                    result.Add(key);
                }
            }

            return result;
        }

    }


}
