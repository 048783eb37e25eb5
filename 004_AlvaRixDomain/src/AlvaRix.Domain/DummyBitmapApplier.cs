/*
 * Reads a dynamic save-info document from the device settings, using a key that joins the product
 * ID and a bitmap save-info path with a comma. For each node whose Active flag is true, it passes
 * that node's index and a fresh dummy request to UpdateBitmapBody, and it skips inactive nodes.
 */
using BRIVIRIO.Product;
using System.Linq;

namespace AlvaRix.Domain
{
    public class DummyBitmapApplier
    {
        public void ApplyFromSaveInfo(Device device) 
        {
            var unit = device.DeviceSettings;
            string productId = unit.ProductID;
            var reader = string.Join(",", productId, "property/bitmap/save_info.json");
            dynamic saveInfo = unit.GetValue(reader);
            for (int nodeIndex = 0; nodeIndex <= saveInfo.Data.Count - 1; nodeIndex++)
            {
                if (!saveInfo.Data[nodeIndex].Active.Value)
                {
                    continue;
                }

                device.UpdateBitmapBody(nodeIndex, DummyBitmapRequest.Create());
            }
        }
    }
}
