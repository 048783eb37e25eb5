/*
 * Runs each creator in list order against one ProductModelUnit and concatenates all the
 * SendingDeviceData they return into a single array.
 */
using BRIVIRIO.Product;

using AlvaRix.Domain;

using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Infrastructure
{
    public class SendingDeviceDataCreatorGroup
    {
        private List<SendingDeviceDataCreator> Creators { get; set; }
        public SendingDeviceDataCreatorGroup(List<SendingDeviceDataCreator> creators)
        {
            this.Creators = creators;
        }

        public SendingDeviceData[] Create(ProductModelUnit productModelUnit)
        {
            var result = new List<SendingDeviceData>();
            SendingDeviceDataCreator creator = null;
            // On the first failure the loop stops, the failing creator's API data path and the
            // message are written to the console, and the data gathered so far is still returned.
            try
            {
                foreach (var c in Creators)
                {
                    creator = c;
                    var data = creator.Create(productModelUnit);
                    result.AddRange(data);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(creator.GetAPIDataPath());
                Console.WriteLine(ex.Message);
            }
            return result.ToArray();
        }
    }
}
