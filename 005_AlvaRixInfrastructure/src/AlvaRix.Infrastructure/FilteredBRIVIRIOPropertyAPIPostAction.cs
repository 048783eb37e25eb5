/*
 * Sends property writes to a device through a filter group and caches chosen device properties.
 * Post finds the client's destination by DeviceID, then the filters decide whether the write is
 * dropped, rewritten or sent unchanged. CatcheProperties reads each cache-target property from the
 * device, parses it as JSON and saves the collected set into that device's store entry.
 */
using AlvaRix.Domain;
using System;
using System.Collections.Generic;
using Newtonsoft;
using Newtonsoft.Json;

namespace AlvaRix.Infrastructure
{
    public class FilteredBRIVIRIOPropertyAPIPostAction
    {
        BRIVIRIOPropertyAPIFilterGroup APIFilters { get; set; }

        ConnectionDestinationInfoStoreGroup ConnectionDestinationInfoStores { get; set; }

        public FilteredBRIVIRIOPropertyAPIPostAction(BRIVIRIOPropertyAPIFilterGroup aPIFilters, ConnectionDestinationInfoStoreGroup connectionDestinationInfoStores)
        {
            APIFilters = aPIFilters;
            ConnectionDestinationInfoStores = connectionDestinationInfoStores;
        }

        public void Post(DeviceHttpClient client, string propertyName, string dataString, Action completeAction = null, bool isReceiveMessageWait = false)
        {
            // When the filters do not validate, this original string is what gets posted.
            var targetDataString = dataString;

            var destination = ConnectionDestinationInfoStores[client.DeviceID].GetDto();

            if (APIFilters.Validate(destination, propertyName, dataString))
            {
                var result = APIFilters.Filter(destination, propertyName, dataString);

                // A blocked write returns before posting, so completeAction is never handed to the
                // client.
                if (result.Type == BRIVIRIOPropertyAPIFilterResultType.Block) return;

                targetDataString = result.DataString;
            }


            client.Post(propertyName, targetDataString, completeAction, isReceiveMessageWait);
        }

        public void CatcheProperties(DeviceHttpClient client)
        {
            var dictionay = new Dictionary<string, dynamic>();

            foreach(var propertyName in APIFilters.CatcheTargetPropertyNames)
            {
                dynamic data = JsonConvert.DeserializeObject(client.Get(propertyName));

                // Add throws if the cache-target names contain a duplicate.
                dictionay.Add(propertyName, data);
            }

            var id = client.DeviceID;

            // The whole dictionary is passed in one call, after every property has been read.
            ConnectionDestinationInfoStores[id].UpdateProperty(dictionay);
        }
    }
}
