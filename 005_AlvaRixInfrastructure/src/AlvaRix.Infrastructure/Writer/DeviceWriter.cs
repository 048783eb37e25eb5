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
        public string HostName
        {
            get { return Client.TargetHostName; }
            set { Client.TargetHostName = value; }
        }

        public DeviceWriter(SendingDeviceDataCreatorGroup sendingDeviceDataCreators, DeviceHttpClient client)
        {
            SendingDeviceDataCreators = sendingDeviceDataCreators;
            Client = client;
        }

        public void Write(ProductModelUnit productModelUnit, IProgressBarFormProcessClient progressBarFormProcessClient, params string[] avoidPropery)
        {
            var sendingDeviceDataGroup = SendingDeviceDataCreators.Create(productModelUnit);

            var count = sendingDeviceDataGroup.Length - avoidPropery.Length;

            if (!progressBarFormProcessClient.IsTimeout)
            {
                progressBarFormProcessClient.SetMaximum(count);
            }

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
                if(avoidPropery.Contains(sendingDeviceData.PropertyName))
                {
                    continue;
                }

                Client.Post(sendingDeviceData.PropertyName, sendingDeviceData.DataString,() =>
                {
                    if (!progressBarFormProcessClient.IsTimeout)
                    {
                        progressBarFormProcessClient.AddCount();
                    }
                });
            }
        }

        public void WriteProperty(ProductModelUnit productModelUnit, string propertyName)
        {
            var sendingDeviceDataGroup = SendingDeviceDataCreators.Create(productModelUnit);

            foreach (var sendingDeviceData in sendingDeviceDataGroup)
            {
                if (sendingDeviceData.PropertyName != propertyName)
                {
                    continue;
                }
                Client.Post(sendingDeviceData.PropertyName, sendingDeviceData.DataString);
            }
        }

        public void WriteProperty(SendingDeviceData sendingDeviceData)
        {
            Client.Post(sendingDeviceData.PropertyName, sendingDeviceData.DataString);
        }
    }
}
