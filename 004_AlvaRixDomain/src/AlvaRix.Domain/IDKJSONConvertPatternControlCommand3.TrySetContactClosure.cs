/*
 * Writes contact-closure control settings into a dynamic JSON model from paired arrays of command
 * ids and values. The port entry matched by the predicate picks which Param row is written. Each
 * later command id that ends in digits gives the Current index, and its base name is looked up
 * among the channel, pulse and time entries.
 */
using BRIVIRIO.Utility;
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using AlvaRix.Domain;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternControlCommand3
    {
        /* 제어 커맨드 중 제어 여부를 확인할 수 있는 제어 명칭이 있는 경우 */
        private static void TrySetContactClosure(dynamic jsonData, string[] command_id, string[] currentValue, int startIndex, Func<dynamic, bool> predicate)
        {
            // Nothing is written unless some port entry matches, and relativeIndex selects the
            // same Param row in every section below.
            int relativeIndex = DynamicHelper.ForIndex(jsonData.ContactClosure.ContactClosurePort.Data, predicate);

            if (relativeIndex >= 0)
            {
                Regex regex = new Regex("[0-9]+$");


                // Both arrays skip the same number of items, so position i still pairs an id with
                // its value.
                string[] filteredCommandID = command_id.Skip(startIndex + 1)
                                           .ToArray();
                string[] filteredCurrentValue = currentValue.Skip(startIndex + 1)
                                            .ToArray();

                for (int i = 0; i <= filteredCommandID.Length - 1; i++)
                {
                    string id = filteredCommandID[i];
                    string numberCommandID = regex.Match(id).Value;
                    // 명칭에 숫자가 없는 경우
                    if (string.IsNullOrEmpty(numberCommandID))
                    {
                        continue;
                    }
                    // A run of digits too large for int makes Parse throw.
                    int index = int.Parse(numberCommandID);
                    // For "relay_3" this gives index 3 and base name "relay"; an id like "relay3"
                    // has no "_3" and is looked up unchanged.
                    string contactClosureID = id.Replace("_" + numberCommandID, "");

                    Func<dynamic, bool> matchesID = data => data.id == contactClosureID;

                    // 없는 경우 -1
                    // 접점의 유무를 체크
                    int indexOf = DynamicHelper.ForIndex(jsonData.ContactClosure.ContactClosureChammel.Data, matchesID);
                    #region 공통영역
                    // The channel's position in its Data list is stored, not the command value.
                    if (indexOf >= 0)
                    {
                        // Param의 인덱스 값, 비교하는 인덱스 값, 현재 값
                        jsonData.ContactClosure.ContactClosureChammel.Param[relativeIndex].Current[index] = indexOf;
                    }
                    #endregion
                    int intHasPulse = DynamicHelper.ForIndex(jsonData.ContactClosure.ContactClosurePulse.Data, matchesID);
                    if (0 <= intHasPulse)
                    {
                        jsonData.ContactClosure.ContactClosurePulse.Param[relativeIndex].Current[index] = intHasPulse;
                    }

                    // time 값 확인
                    if (jsonData.ContactClosure.ContactClosureTime.Data.id == contactClosureID)
                    {
                        // Integer division drops the last digit, so "1234" becomes 1230; a
                        // non-numeric value makes Parse throw.
                        jsonData.ContactClosure.ContactClosureTime.Param[relativeIndex].Current[index] = int.Parse(filteredCurrentValue[i]) / 10 * 10;
                    }

                }
            }
        }
    }
}
