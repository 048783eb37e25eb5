/*
 * Checks whether the device can recall its startup preset memory. When the startup setting names a
 * preset, it sends an @RPM command over LAN and treats an @ERR,3 reply as invalid.
 */
using BRIVIRIO.IO;
using BRIVIRIO.Product;
using AlvaRix.Domain;
using System.Text.RegularExpressions;

namespace AlvaRix.Infrastructure;

public class PresetMemoryStoreValidater
{
    public bool Validate(WriteToDeviceDto writeToDeviceDto)
    {
        var presetNumber = GetPresetNumberFromStartUp(writeToDeviceDto.DeviceSettings);
        if(presetNumber == -1)
        {
            // When startup is not tied to a preset memory, no device check is needed, so
            // validation passes.
            return true;
        }
        var lanConnection = new LANConnection(writeToDeviceDto.IPAddress, 1100);
        var command = string.Join(",", "@RPM", presetNumber);
        var result = lanConnection.SendMessage(command,true,3000,true);
        if (result.IsSuccess == false)
        {
            // A failed send is reported as invalid rather than thrown.
            return false;
        }
        return result.Message != "@ERR,3";
    }

    private int GetPresetNumberFromStartUp(ProductModelUnit deviceSettings)
    {
        dynamic dynamicValue = deviceSettings.GetValueFromProprtyName(StartuptPropertyName);
        int id = (int)dynamicValue.Param.Current;
        string value = dynamicValue.Data[id].id;
        string regexPattern = @"PRESET_MEMORY[1-9]+_STARTUP";
        bool isMatch = Regex.IsMatch(value, regexPattern);
        if (isMatch == false)
        {
            return -1;
        }
        // E.g. PRESET_MEMORY3_STARTUP yields 3; the pattern is unanchored and allows only the
        // digits 1-9.
        return int.Parse(value.Replace("PRESET_MEMORY", "").Replace("_STARTUP",""));
    }

    private readonly string StartuptPropertyName = @"property/userpreset/startup.json";
}
