/*
 * Builds a link pattern that copies an on/off setting from a base JSON document onto the two
 * analog output ports of a target JSON document. For each port ID, it checks that the first port
 * of the target's first port type is active, finds the port with that id, and sets its active flag
 * from the base's first parameter. The target is changed in place and returned.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternAdvanceMenuToOutputAudioSettingsPort
    {
        public static IDKJSONLinkPattern Create
        (
        )
        {
            return new IDKJSONLinkPattern
            (
                (port, baseJson, targetJson) =>
                {
                    // AnalogPorts Re-define target Port-ID
                    // analog_out1 , analog_out2
                    List<string> targetPortIDs = new List<string>();
                    // Each ID is handled on its own, so the order here only sets the order of the
                    // updates.
                    targetPortIDs.Add("analog_out1");
                    targetPortIDs.Add("analog_out2");

                    foreach (
                        var targetPortID
                        in
                        targetPortIDs
                    )
                    {
                        // Predicate - Target Port-ID
                        Func< dynamic, Boolean > predicate = 
                            (
                                data
                            )
                            => 
                            {
                                return
                                    data.id == targetPortID;
                            };

                        // Vaidate Target Active Port 
                        if(
                            ValidateActivePort(
                                targetJson,
                                0
                            )
                        )
                        {
                            // The search covers only the ports of the first port type, and the
                            // predicate compares each entry's id with the current loop ID.
                            int outputAudioSettingsPortIndex =
                                DynamicHelper.ForIndex(
                                    targetJson
                                    .PortType[0]
                                    .Port,
                                    predicate
                                );

                            // A negative index means no port matched, and that ID is skipped. A
                            // base Current of 1 sets active to true, while 0 or 2 sets it to
                            // false.
                            if (outputAudioSettingsPortIndex >= 0)
                            {
                                // 音声出力設定ポート（パラレル）
                                targetJson
                                .PortType[0]
                                .Port[outputAudioSettingsPortIndex]
                                .active = 
                                baseJson
                                .Param[0]
                                .Current == 1;
                            }
                        }
                    }

                    return targetJson;
                }
            );
        }


        static bool ValidateActivePort(dynamic json , int index)
        {
            // Casting the dynamic value to bool throws at run time if active is null or not a
            // boolean.
            return (bool)json
                   .PortType[0]
                   .Port[index]
                   .active;
        }
    }
}
