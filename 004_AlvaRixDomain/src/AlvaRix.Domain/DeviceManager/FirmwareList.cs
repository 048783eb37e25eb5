/*
 * Read-only view over firmware entries that answers which product models exist and which versions
 * each has. The given list is held by reference, so outside changes to it show through here.
 */
using System.Collections;

namespace AlvaRix.Domain;

public class FirmwareList : IReadOnlyList<Firmware>
{
    private List<Firmware> Firmwares { get; set; }

    public Firmware this[int index] => Firmwares[index];

    public int Count => Firmwares.Count;

    public FirmwareList(List<Firmware> firmwares)
    {
        Firmwares = firmwares;
    }

    /// <summary>
    /// Each product model once, however many versions it has.
    /// </summary>
    public List<string> GetProductModels()
    {
        return Firmwares.Select((s) => s.ProductModel).Distinct().ToList();
    }

    /// <summary>
    /// Versions for an exact, case-sensitive model match, duplicates kept; an unknown model gives
    /// an empty list.
    /// </summary>
    public List<string> GetVersions(string productModel)
    {
        return Firmwares
            .Where((s) => s.ProductModel == productModel)
            .Select((s) => s.Version)
            .ToList();
    }

    public IEnumerator<Firmware> GetEnumerator() => Firmwares.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => Firmwares.GetEnumerator();
}
