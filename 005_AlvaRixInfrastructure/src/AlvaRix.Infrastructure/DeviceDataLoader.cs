/*
 * Reads a device's property files over HTTP and passes each parsed JSON document to the
 * Dispatcher, under a path built from the product model. Load first checks that the device answers
 * a ping and serves its product property. It then fetches every listed property while advancing a
 * progress bar, applies video area design items and closes the form. Each fetch goes through
 * RetryExecuter until a non-empty text comes back, and each text that parses is also saved to the
 * debug file directory.
 */
using BRIVIRIO.IO;
using BRIVIRIO.Product;
using AlvaRix.Domain;
using BRIVIRIOFlux;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace AlvaRix.Infrastructure
{
    public class DeviceDataLoader : IDeviceDataLoader
    {
        private DeviceHttpClient Client { get; set; }
        private Dispatcher Dispatcher { get; set; }
        private VideoAreaDesignAddItemPatternApplier VideoAreaDesignAddItemPatternApplier { get; set; }
        public DeviceDataLoader(DeviceHttpClient client, Dispatcher dispatcher, VideoAreaDesignService videoAreaDesignService)
        {
            Client = client;
            Dispatcher = dispatcher;
            this.VideoAreaDesignAddItemPatternApplier = new VideoAreaDesignAddItemPatternApplier(videoAreaDesignService, dispatcher);
        }

        public void Load(ProductModelUnit productModelUnit, IProgressBarFormProcessClient progressBarClient)
        {
            if(!this.CanRead())
            {
                // Thrown before the progress bar is touched, so nothing is loaded from a device
                // that cannot be read.
                throw new FailedDeviceCommunicationException();
            }

            List<string> productPropertyPathes = productModelUnit.GetPathes();
            int count = productPropertyPathes.Count;
            // The maximum counts every path, including the ProductID entry skipped below, which
            // does not advance the bar.
            progressBarClient.SetMaximum(count);


            foreach (string path in productPropertyPathes)
            {
                if (productModelUnit.ProductID == path)
                {
                    continue;
                }
                string[] separateStrs = path.Split(',');
                // Takes the second comma-separated part: a path "a,b" loads property "b". A path
                // without a comma throws IndexOutOfRangeException.
                string propetyName = separateStrs[1];
                LoadProperty(productModelUnit, propetyName);
                progressBarClient.AddCount();
            }
            this.VideoAreaDesignAddItemPatternApplier.IfNeededVideoAreaDesignAddItem(productModelUnit);
            progressBarClient.CloseForm();

        }
        public void LoadProperties(ProductModelUnit productModelUnit, params string[] propertyNames)
        {
            foreach(string propertyName in propertyNames)
            {
                this.LoadProperty(productModelUnit, propertyName);
            }
        }
        public void LoadProperty(ProductModelUnit productModelUnit, string propetyName)
        {
            // Blocks on the retried fetch outside the try, so a retry failure reaches the caller
            // wrapped in an AggregateException.
            string text = Task.Run(() => GetProperty(propetyName)).Result;
            
            try
            {
                dynamic json = JsonConvert.DeserializeObject(text);
                string path = PropertyPath.CreatePath(productModelUnit, propetyName);



                // Dispatch and the debug save run only for text that parsed as JSON; invalid text
                // is printed and skipped.
                this.Dispatcher.Dispatch(path, json);
                this.IfNeededSaveProductInitialPropertiesDirectory(propetyName, text);
            }
            catch (JsonReaderException ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        private string GetProperty(string propertyName)
        {
            RetryExecuter retryExecuter = new RetryExecuter(new RetryPolicy(3, 500));
            Func<string> func = () => Client.Get(propertyName);
            string text = retryExecuter.Execute(func, text =>
            {
                return !string.IsNullOrEmpty(text);
            });

            return text;
        }

        public static DeviceDataLoader Create(Device device, Dispatcher dispatcher, VideoAreaDesignService videoAreaDesignService)
        {
            return new DeviceDataLoader(DeviceHttpClient.GetClient(device), dispatcher, videoAreaDesignService);
        }
        private bool CanRead()
        {
            string text = string.Empty;

            try
            {
                if (!PingSearcher.SendPing(this.Client.TargetHostName))
                {
                    return false;
                }
                // A failed ping, an exhausted retry or an empty answer all make CanRead return
                // false.
                text = GetProperty("property/property_product.json");
            }
            catch (RetryOverException)
            {
                return false;
            }
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            return true;

        }
        private void IfNeededSaveProductInitialPropertiesDirectory(string propertyName, string text)
        {
            var directory = new ProductInitialPropertiesDirectory();
            directory.Save(ProgramFolder.DedugFileDirectory, propertyName, text);
        }
    }
}
