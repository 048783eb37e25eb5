/*
 * Builds an IDKJSONInitPattern from two callbacks that reset dynamic JSON values to their
 * defaults, for positions per port and for crops in full.
 */
namespace AlvaRix.Domain;
using System;

internal class IDKJSONInitPatternPositionAndCrop {
    public static IDKJSONInitPattern Create() {
        Func<string, int, dynamic, dynamic> applyPosition = (url, port, json) => {
            foreach (var position in json.Number) {
                // Only the Param entry at index port is reset in each position; other ports keep
                // their Current values.
                position.Param[port].Current = position.Param[port].Default;
            }

            return json;
        };
        Func<string, dynamic, dynamic> applyCrop = (url, json) => {
            foreach (var crop in json.Number) {
                // Unlike positions, every Param entry of each crop is reset.
                foreach (var cropItem in crop.Param) {
                    cropItem.Current = cropItem.Default;
                }
            }
            return json;
        };

        return new IDKJSONInitPattern(applyPosition, applyCrop);

    }
}
