/*
 * Holds one sub-menu value built from a group of SubMenuInfoDto entries that share an ID and a
 * port.
 */
namespace AlvaRix.Infrastructure;

internal class SubMenuValueItem
{
    public string Name { get; private set; }
    public string Value { get; private set; }
    public string PortName { get; private set; }
    public string MainID { get; private set; }

    public SubMenuValueItem(string name, string value, string portName, string mainID)
    {
        Name = name;
        Value = value;
        PortName = portName;
        MainID = mainID;
    }

    /// <summary>
    /// Rejects null or empty input and input whose ID or PortName values differ. The shared ID
    /// becomes Name, and MainID is taken from the first entry without being checked. Value joins
    /// each DTO's ToString with commas, e.g. three DTOs give "a,b,c".
    /// </summary>
    internal static SubMenuValueItem Create(IEnumerable<SubMenuInfoDto> dtos)
    {
        if (dtos == null)
        {
            throw new ArgumentNullException();
        }

        if (dtos.Count() == 0)
        {
            throw new ArgumentException();
        }

        var referDto = dtos.First();

        if (dtos.Any(s => s.ID != referDto.ID))
        {
            throw new ArgumentException();
        }

        if (dtos.Any(s => s.PortName != referDto.PortName))
        {
            throw new ArgumentException();
        }

        string value = string.Join(",", dtos.Select(s => s.ToString()));
        return new SubMenuValueItem(referDto.ID, value, referDto.PortName, referDto.MainID);
    }

}
