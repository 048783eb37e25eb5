/*
 * Finds the window's port entry under the first port type of the output-settings JSON and copies
 * its fields into a port information object.
 */
using System;
using System.Text.RegularExpressions;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    //V系列视频区设计工厂类
    partial class ICP_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        // 输出设置端口信息
        private BRIVIRIOJsonPortInfomation GetOutputSettingPortInfo(int output, int windowNumber, dynamic outputSettingsPortJson)
        {
            string matchPattern = $"window{windowNumber}";
            // Regex.IsMatch matches anywhere in the id, so for windowNumber 1 an id like window12
            // also matches.
            Func<dynamic, bool> isWindowPort = item => Regex.IsMatch(item.id.ToString(), matchPattern);
            int portIndex = DynamicHelper.ForIndex(outputSettingsPortJson.PortType[0].Port, isWindowPort);
            var portInfo = outputSettingsPortJson.PortType[0].Port[portIndex];
            // Each typed assignment converts the dynamic value at runtime, so a missing or
            // mistyped field throws here.
            bool active = portInfo.active;  
            string name = portInfo.name;
            string id = portInfo.id;
            int pattern = portInfo.pattern;
            bool linestart = portInfo.linestart;
            return new BRIVIRIOJsonPortInfomation(portIndex, active, name, id, pattern, linestart);
        }
    }
}
