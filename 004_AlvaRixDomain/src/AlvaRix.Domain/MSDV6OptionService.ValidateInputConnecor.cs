/*
 * Checks whether one input port pattern in a device's settings matches the pattern in a reference
 * JSON for the same settings path.
 */
using BRIVIRIO.Product;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq.Expressions;
namespace AlvaRix.Domain
{
    public partial class MSDV6OptionService : IOptionService
    {
        private bool ValidateInputConnecor(ProductModelUnit deviceSettings,Func<string,string> getTargetJsonFunc)
        {

            dynamic currentDeviceSettingJObject = deviceSettings.GetValueFromProprtyName("property/inputsettings/port.json");
            // getTargetJsonFunc maps the settings path to raw JSON text, and the parsed result is
            // read through dynamic member access.
            dynamic allConecctTypeSetting = JsonConvert.DeserializeObject(getTargetJsonFunc("property/inputsettings/port.json"));
            // Only the sixth Port entry of the first PortType is compared; a shorter array throws
            // at runtime instead of returning false.
            return
               currentDeviceSettingJObject.PortType[0].Port[5].pattern ==
               allConecctTypeSetting.PortType[0].Port[5].pattern
               ;
         }
    }
}
