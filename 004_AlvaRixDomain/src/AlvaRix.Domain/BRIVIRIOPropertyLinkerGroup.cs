/*
 * Keeps a set of linkers and, when a base property changes on a port, runs each linker whose base
 * property name matches and dispatches its text to the target property. The constructor keeps the
 * given list reference rather than a copy, so later edits to that list, such as through the list
 * extension methods, change what Link and enumeration see.
 */
using BRIVIRIOFlux;
using System.Collections;
using System.Collections.Generic;

namespace AlvaRix.Domain;

public class BRIVIRIOPropertyLinkerGroup : IEnumerable<BRIVIRIOPropertyLinker>
{
    private List<BRIVIRIOPropertyLinker> Converters { get; set; }
    private string ProductID { get; set; }
    private Dispatcher Dispatcher { get; set; }
    public BRIVIRIOPropertyLinkerGroup(List<BRIVIRIOPropertyLinker> converters, string productID, Dispatcher dispatcher)
    {
        this.Converters = converters;
        this.ProductID = productID;
        this.Dispatcher = dispatcher;
    }

    public void Link(string basePropertyName, string port)
    {
        // An empty list comes back when no linker matches, so the loop below dispatches nothing.
        var converters = this.GetConverters(basePropertyName);
        if (converters == null)
        {
            return;
        }

        foreach (var converter in converters)
        {
            var text = converter.Link(port);
            // The dispatch key joins the product ID and target name with a comma: product "P1" and
            // target "Mode" give "P1,Mode".
            this.Dispatcher.Dispatch($"{this.ProductID},{converter.TargetPropertyName}", text);
        }
    }

    private BRIVIRIOPropertyLinker GetConverter(string basePropertyName, string targetPropertyName)
    {
        BRIVIRIOPropertyLinker converter = null;
        // The loop keeps going after a hit, so the last matching pair wins, and null is returned
        // if none match.
        foreach (var item in this.Converters)
        {
            if (item.BasePropertyName == basePropertyName && item.TargetPropertyName == targetPropertyName)
            {
                converter = item;
                continue;
            }
        }
        return converter;

    }

    private List<BRIVIRIOPropertyLinker> GetConverters(string url)
    {
        var have_converters = new List<BRIVIRIOPropertyLinker>();
        foreach (var item in this.Converters)
        {
            if (item.BasePropertyName == url)
            {
                have_converters.Add(item);
            }
        }
        return have_converters;

    }

    public IEnumerator<BRIVIRIOPropertyLinker> GetEnumerator()
    {
        return ((IEnumerable<BRIVIRIOPropertyLinker>)this.Converters).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable)this.Converters).GetEnumerator();
    }
}
