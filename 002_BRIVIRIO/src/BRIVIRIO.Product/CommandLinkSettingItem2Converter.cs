/*
 * Reads an Events XML element into a table that maps event ID to CommandLinkInfo. Each event child
 * supplies its numeric ID, its element name as the display name, and a Type string. That string is
 * parsed into an execution condition type plus a short string tag.
 */
using BRIVIRIO.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;

namespace BRIVIRIO.Product
{
    internal class CommandLinkSettingItem2Converter
    {
        public static Dictionary<int, CommandLinkInfo> MakeInfoTable(XElement eventsElement)
        {
            Dictionary<int, CommandLinkInfo> table = new Dictionary<int, CommandLinkInfo>();
            foreach (var eventElement in eventsElement.Elements())
            {
                // ID must parse as an int, or int.Parse throws; a repeated ID makes Dictionary.Add
                // throw ArgumentException.
                var id = int.Parse(eventElement.Element("ID").Value);
                var type = eventElement.Element("Type").Value;
                // tag for UI
                var name = eventElement.Name.ToString();
                // create info
                table.Add(id, new CommandLinkInfo(name, ParseExecutionConditionTag(type)));
            }
            return table;
        }

        private static ExecutionConditionTag ParseExecutionConditionTag(string type)
        {
            ExecutionConditionType executionConditionType = ExecutionConditionType.Command;
            object executionConditionTag = null;

            // The branches are tried in order and the first whose keyword appears in type wins;
            // text that matches none stays Command with a null tag.
            if (type.Contains("COMMAND"))
            {
                // Index 8 is the character right after COMMAND and one separator when the text
                // starts with them, so COMMAND_A12 gives A plus 12, tag A12. Text shorter than
                // nine characters makes Substring throw.
                string pointT = type.Substring(8, 1); // 点  
                var no = type.Substring(9, type.Length - 9);
                executionConditionType = ExecutionConditionType.Command;
                executionConditionTag = string.Concat(pointT, no);

            }
            else if (type.Contains("DISPLAY"))
            {
                executionConditionType = ExecutionConditionType.Display;
                // Takes the single character at index 7, which is the one right after DISPLAY when
                // the text starts with it.
                executionConditionTag = type.Substring(7, 1);
            }
            else if (type.Contains("POWER_ON") && type.Contains("DISPLAY") == false)
            {
                // Any text that reaches this branch lacks DISPLAY, because the DISPLAY branch is
                // tested first.
                executionConditionType = ExecutionConditionType.PowerOn;
                executionConditionTag = string.Empty;
            }
            else if (type.Contains("POWER_OFF") && type.Contains("DISPLAY") == false)
            {
                executionConditionType = ExecutionConditionType.PowerOff;
                executionConditionTag = string.Empty;
            }
            else if (type.Contains("VIDEO"))
            {
                executionConditionType = ExecutionConditionType.Video;
                // The tag joins the character at index 9 with the character after the first
                // underscore; Substring throws if the text is too short for either one.
                var output = type.Substring(9, 1);
                var window = type.Substring(type.IndexOf("_") + 1, 1);
                executionConditionTag = string.Concat(output, window);
            }
            else if (type.Contains("AUDIO"))
            {
                executionConditionType = ExecutionConditionType.Audio;
                var output = type.Substring(9, 1);
                var window = type.Substring(type.IndexOf("_") + 1, 1);
                executionConditionTag = string.Concat(output, window);
            }
            return new ExecutionConditionTag(executionConditionType, executionConditionTag);
        }
    }
}
