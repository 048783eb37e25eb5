/*
 * Finds one output port entry in parsed output-settings JSON and copies its fields into a port
 * information object. It also exposes a fixed list of property JSON paths. The parity of the
 * window number decides which port id to search for.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

internal partial class MSD_VSeriesVideoAreaDesignGroupFactory: IVideoAreaDesignGroupFactory
{
    private BRIVIRIOJsonPortInfomation GetOutputSettingPortInfo(int output, int windowNumber, dynamic outputSettingsPortJson)
    {
        // Even window numbers select the picture-in-picture id and odd ones the plain output id;
        // for example, output 3 with window 2 gives "pinp3", and with window 1 gives "out3".
        string matchPattern = windowNumber % 2 == 0 ? $"pinp{output}" : $"out{output}";

        Func<dynamic, bool> matcher = (item) => Regex.IsMatch(item.id.ToString(), matchPattern);
        // The index found here is used to read the entry and is also passed on as the port type.
        int portType             = DynamicHelper.ForIndex(outputSettingsPortJson.PortType[0].Port, matcher);
        dynamic json               = outputSettingsPortJson.PortType[0].Port[portType];
        bool   active              = json.active;

        string name                = json.name;
        string idFormat            = json.id;
        int    pattern             = json.pattern;
        bool   lineStart           = json.linestart;
        return new BRIVIRIOJsonPortInfomation(
            portType, 
            active,
            name,
            idFormat,
            pattern,
            lineStart
            );

    }

    /// <summary>
    /// A read-only set of the nine property file paths.
    /// </summary>
    public ReadOnlyCollection<string> TargetProperties { get; } = new (new List<string>
    {
        "property/outputimage/resolution.json",
        "property/outputimage/background_color.json",
        "property/outputimage/image_position.json",
        "property/outputimage/image_size.json",
        "property/outputimage/pinp_window_display.json",
        "property/outputimage/port.json",
        "property/crosspoint/channel_select.json",
        "property/outputsettings/no_signal_image.json",
        "property/outputsettings/port.json"
        
    });
}
