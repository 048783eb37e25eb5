/*
 * Builds a link pattern that converts a target JSON's position, size and crop values from
 * proportional values into pixels. For each entry in the target's Position.Param list, it gets
 * that entry's resolution and the position, size and crop sources through the supplied delegates.
 * It then scales each component by resolution/10000 and returns the same target.
 */
using System;
using System.Linq.Expressions;
using AlvaRix.Utilities;
using Newtonsoft.Json;

namespace AlvaRix.Domain;

internal partial class IDKJSONLinkPatternResolutionToImageDisp
{
    public static IDKJSONLinkPattern Create(Func<int,ResolutionPixel> getResolutionFunc,Func<dynamic> getPositionFunc,Func<dynamic> getSizeFunc,Func<dynamic> getCropFunc)
    {
        // The port and baseJson arguments are not used; only targetJson is read and written.
        return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson)=>{
                // The count comes only from Position.Param, but Size.Param and Crop.Param are read
                // with the same index, so they need at least as many entries.
                var count = (int)targetJson.Position.Param.Count;
                for (var ith = 0; ith < count; ith++)
                {
                    var resolutionPixel=getResolutionFunc(ith);
                    var resolutionX=resolutionPixel.Horizontal;
                    var resolutionY=resolutionPixel.Vertical;
                    // These getters are called again on every pass, so each entry reads whatever
                    // they return at that moment.
                    var pos=getPositionFunc();
                    var size=getSizeFunc();
                    // Example: a stored value of 5000 with a horizontal resolution of 1920 gives
                    // 5000*1920/10000 = 960. Crop elements 0 and 1 scale by the horizontal
                    // resolution, and elements 2 and 3 by the vertical one.
                    var crop=getCropFunc();


                    /*************************** 设定坐标01 ***********************************/
                    targetJson.Position.Param[ith].Current[0]=pos.Number[0].Param[ith].Current*resolutionX/10000;
                    /*************************** 设定坐标02 ***********************************/
                    targetJson.Position.Param[ith].Current[1]=pos.Number[1].Param[ith].Current*resolutionY/10000;
                    /***************************end ***********************************/

                    /*************************** 设定大小01 ***********************************/
                    targetJson.Size.Param[ith].Current[0]=size.Number[0].Param[ith].Current*resolutionX/10000;
                    /*************************** 设定大小02 ***********************************/
                    targetJson.Size.Param[ith].Current[1]=size.Number[1].Param[ith].Current*resolutionY/10000;
                    /***************************end ***********************************/

                    /*************************** 设定长宽01 ***********************************/
                    targetJson.Crop.Param[ith].Current[0]=crop.Number[0].Param[ith].Current*resolutionX/10000;
                    /*************************** 设定长宽02 ***********************************/
                    targetJson.Crop.Param[ith].Current[1]=crop.Number[1].Param[ith].Current*resolutionX/10000;
                    /*************************** 设定长宽03 ***********************************/
                    targetJson.Crop.Param[ith].Current[2]=crop.Number[2].Param[ith].Current*resolutionY/10000;
                    /*************************** 设定长宽04 ***********************************/
                    targetJson.Crop.Param[ith].Current[3]=crop.Number[3].Param[ith].Current*resolutionY/10000;
                    /***************************end ***********************************/

                }
                // The target is changed in place and returned as the pattern's result.
                return targetJson;
            }
        );
    }
}
