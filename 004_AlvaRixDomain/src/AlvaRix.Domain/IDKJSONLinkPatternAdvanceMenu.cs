/*
 * Builds a pattern, ignoring the port, that copies the base JSON's first Param Current into the
 * target's first Product MachineLevel.
 */
namespace AlvaRix.Domain;

internal class IDKJSONLinkPatternAdvanceMenu
{
    static public IDKJSONLinkPattern Create()
    {
        return new IDKJSONLinkPattern((port, baseJson, targetJson) =>
        {
            dynamic dy_targetJson = targetJson;
            dynamic dy_baseJson = baseJson;

            dy_targetJson.Product[0].MachineLevel = dy_baseJson.Param[0].Current;

            return targetJson;
        });
    }


}
