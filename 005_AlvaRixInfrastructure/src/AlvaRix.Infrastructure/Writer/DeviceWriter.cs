/*
 * Posts the payloads built from a product model unit to one device, either all of them with
 * progress reporting or only those with a given property name. Every send goes through the private
 * Post. When a filtering post action was supplied, Post routes the send through that action
 * together with the HTTP client. Without one, it calls the client directly. The progress form is
 * touched only while it reports no timeout.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;
using System.Linq.Expressions;

namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// 一つのデバイスへの各プロパティ書き込みを行う
    /// </summary>
    public class DeviceWriter
    {
        delegate void SetProgressbarForm();
        private SendingDeviceDataCreatorGroup SendingDeviceDataCreators { get; set; }
        private DeviceHttpClient Client { get; set; }
        private FilteredBRIVIRIOPropertyAPIPostAction PostAction { get; set; }
        /// <summary>
        /// Reads and writes the client's target host, so changing it redirects every later post
        /// from this writer.
        /// </summary>
        public string HostName
        {
            get { return Client.TargetHostName; }
            set { Client.TargetHostName = value; }
        }

        /// <summary>
        /// With this constructor PostAction stays null, so posts go straight to the client.
        /// </summary>
        public DeviceWriter(SendingDeviceDataCreatorGroup sendingDeviceDataCreators, DeviceHttpClient client)
        {
            SendingDeviceDataCreators = sendingDeviceDataCreators;
            Client = client;
        }

        /// <summary>
        /// A writer whose posts go through the device's API filters.
        /// </summary>
        public DeviceWriter(SendingDeviceDataCreatorGroup sendingDeviceDataCreators, DeviceHttpClient client, FilteredBRIVIRIOPropertyAPIPostAction postAction)
            : this(sendingDeviceDataCreators, client)
        {
            PostAction = postAction;
        }

        /// <summary>
        /// Names in avoidPropery are skipped by exact match. The progress maximum is the entry
        /// count minus the number of avoided names; for example, 10 entries and 2 names give 8.
        /// </summary>
        public void Write(ProductModelUnit productModelUnit, IProgressBarFormProcessClient progressBarFormProcessClient, params string[] avoidPropery)
        {
            var sendingDeviceDataGroup = SendingDeviceDataCreators.Create(productModelUnit);

            var count = sendingDeviceDataGroup.Length - avoidPropery.Length;

            if (!progressBarFormProcessClient.IsTimeout)
            {
                progressBarFormProcessClient.SetMaximum(count);
            }

            // Each post is given an action that advances the progress count. When that action runs
            // is up to the client or post action.
            WriteSendingDeviceDataGroup(sendingDeviceDataGroup, progressBarFormProcessClient, avoidPropery);

            if (!progressBarFormProcessClient.IsTimeout)
            {
                progressBarFormProcessClient.CloseForm();
            }
        }

        private void WriteSendingDeviceDataGroup(SendingDeviceData[] sendingDeviceDataGroup, IProgressBarFormProcessClient progressBarFormProcessClient, params string[] avoidPropery)
        {
            foreach (var sendingDeviceData in sendingDeviceDataGroup)
            {
                // A name matches every entry that carries it, so two entries remapped to the same
                // crosspoint path are both skipped.
                if(avoidPropery.Contains(sendingDeviceData.PropertyName))
                {
                    continue;
                }

                Post(sendingDeviceData.PropertyName, sendingDeviceData.DataString,() =>
                {
                    if (!progressBarFormProcessClient.IsTimeout)
                    {
                        progressBarFormProcessClient.AddCount();
                    }
                });
            }
        }

        /// <summary>
        /// The whole payload set is rebuilt on each call, and every entry whose name equals
        /// propertyName is posted; if none matches, nothing is sent.
        /// </summary>
        public void WriteProperty(ProductModelUnit productModelUnit, string propertyName)
        {
            var sendingDeviceDataGroup = SendingDeviceDataCreators.Create(productModelUnit);

            foreach (var sendingDeviceData in sendingDeviceDataGroup)
            {
                if (sendingDeviceData.PropertyName != propertyName)
                {
                    continue;
                }
                Post(sendingDeviceData.PropertyName, sendingDeviceData.DataString);
            }
        }

        public void WriteProperty(SendingDeviceData sendingDeviceData)
        {
            Post(sendingDeviceData.PropertyName, sendingDeviceData.DataString);
        }

        public void WriteProperty(SendingDeviceData sendingDeviceData, Action completeAction, bool isReceiveMessageWait)
        {
            Post(sendingDeviceData.PropertyName, sendingDeviceData.DataString, completeAction, isReceiveMessageWait);
        }

        /// <summary>
        /// The completion action defaults to null and the wait flag to false, so the shorter
        /// overloads send without a callback or reply wait.
        /// </summary>
        private void Post(string propertyName, string dataString, Action completeAction = null, bool isReceiveMessageWait = false)
        {
            if (PostAction == null)
            {
                Client.Post(propertyName, dataString, completeAction, isReceiveMessageWait);
                return;
            }
            PostAction.Post(Client, propertyName, dataString, completeAction, isReceiveMessageWait);
        }
    }
}
