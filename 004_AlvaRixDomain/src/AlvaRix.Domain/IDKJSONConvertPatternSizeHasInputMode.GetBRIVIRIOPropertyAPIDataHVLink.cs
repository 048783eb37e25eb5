/*
 * Builds property data for one port by reading the first Number entry, the Link entry and the
 * display Size at portIndex from dynamic JSON, scaling the number and pairing each value with its
 * id.
 */
#nullable disable
namespace AlvaRix.Domain
{
  internal partial class IDKJSONConvertPatternSizeHasInputMode
  {
    private static BRIVIRIOPropertyAPIData GetBRIVIRIOPropertyAPIDataHVLink(
      dynamic jsonData,
      int scale,
      dynamic imageDispJson,
      string port,
      int portIndex)
    {
      int index = 0;
      // Text that is not an integer makes int.Parse throw. With current "250" and scale 100, this
      // gives "2.50".
      double current = (int) int.Parse(jsonData.Number[index].Param[portIndex].Current.ToString());
      double divisor = (double) scale;
      string scaledValue = (current / divisor / 1.0).ToString("F");
      string size = (string) imageDispJson.Size.Param[portIndex].Current[index];
      string link = (string) jsonData.Link.Param[portIndex].Current;
      string numberId = (string) jsonData.Number[index].Data.id;
      // For a number id of "n1", this is "n1_dot".
      string dotId = string.Join("_", new string[2] { numberId, "dot" });
      string linkId = (string) jsonData.Link.Data.id;
      // The id array and the value array share one order, so position i in each belongs together.
      return new BRIVIRIOPropertyAPIData(new string[3]
      {
        numberId,
        dotId,
        linkId
      }, new string[3]
      {
        scaledValue,
        size,
        link
      }, port, false);
    }
  }
}
