/*
 * Tests a product model unit that keys each property's JSON by the unit id, a comma and the
 * property name. The unit listens to a shared dispatcher for changes at those paths and keeps
 * default values apart from current ones. Further tests cover copying between units, firmware
 * version numbers and hex command strings.
 */
using BRIVIRIO.Product;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlvaRix.Tests;

public class ProductModelTests
{
    private static ProductModelUnit CreateUnit(string id, Dispatcher dispatcher)
    {
        var nodes = new StoreNodeCollection();
        foreach (var name in new[] { "property/about/about.json", "property/inputsettings/port.json" })
        {
            // Each node's value holds its own name, so a read shows which node answered and
            // whether it was changed.
            var json = JObject.Parse("{\"Data\":[{\"Value\":\"" + name + "\"}]}");
            nodes.Add(new StoreNode(name, json, null, json));
        }
        var unit = new ProductModelUnit(id, "ICP-V41U", nodes, "1.00");
        unit.Subscribe(dispatcher);
        return unit;
    }

    [Fact]
    public void A_dispatch_changes_the_value_at_its_path_and_not_the_default()
    {
        var dispatcher = new Dispatcher();
        var unit = CreateUnit("10", dispatcher);
        var other = CreateUnit("11", dispatcher);
        const string path = "10,property/inputsettings/port.json";

        // The bare unit id comes first, then one id-prefixed path per node in the order the nodes
        // were added.
        Assert.Equal(new[] { "10", "10,property/about/about.json", path }, unit.GetPathes());
        Assert.Equal("property/inputsettings/port.json", (string)((dynamic)unit.GetValue(path)).Data[0].Value);

        // Both units listen to this dispatcher, but only the unit whose id prefixes the path takes
        // the value, so unit 11 keeps its own.
        dispatcher.Dispatch(path, JObject.Parse("{\"Data\":[{\"Value\":\"changed\"}]}"));

        Assert.Equal("changed", (string)((dynamic)unit.GetValue(path)).Data[0].Value);
        Assert.Equal("property/inputsettings/port.json", (string)((dynamic)unit.GetDefaultValue(path)).Data[0].Value);
        Assert.Equal("property/inputsettings/port.json", (string)((dynamic)other.GetValue("11,property/inputsettings/port.json")).Data[0].Value);
    }

    [Fact]
    public void Unknown_paths_are_refused()
    {
        var unit = CreateUnit("20", new Dispatcher());

        Assert.True(unit.ValidateExsistPath("20,property/about/about.json"));
        Assert.False(unit.ValidateExsistPath("20,property/about/none.json"));
        // A known property under another unit's id is refused as well, so the id prefix is part of
        // the check.
        Assert.False(unit.ValidateExsistPath("21,property/about/about.json"));
        // GetValue throws on an unknown path rather than returning null.
        Assert.Throws<KeyNotFoundException>(() => unit.GetValue("20,property/about/none.json"));
    }

    [Fact]
    public void Copy_takes_the_values_of_another_unit_as_an_independent_copy()
    {
        var dispatcher = new Dispatcher();
        var source = CreateUnit("30", dispatcher);
        dispatcher.Dispatch("30,property/about/about.json", JObject.Parse("{\"Data\":[{\"Value\":\"source\"}]}"));
        var copy = CreateUnit("31", dispatcher);

        // Editing the copy afterwards while reading the source unchanged shows that the copied
        // value is a separate object.
        copy.Copy(source, new[] { "property/inputsettings/port.json" });
        ((dynamic)copy.GetValue("31,property/about/about.json")).Data[0].Value = "edited";

        Assert.Equal("source", (string)((dynamic)source.GetValue("30,property/about/about.json")).Data[0].Value);
        Assert.Equal("edited", (string)((dynamic)copy.GetValue("31,property/about/about.json")).Data[0].Value);
        Assert.Equal("property/inputsettings/port.json", (string)((dynamic)copy.GetValue("31,property/inputsettings/port.json")).Data[0].Value);
    }

    [Fact]
    public void Firmware_versions_compare_as_numbers()
    {
        Assert.Equal(VersionHelper.ConvertValue("1.0"), VersionHelper.ConvertValue("1.0.0"));
        // The expected numbers give each part after the first two decimal places: 3.01.04 becomes
        // 3.0104, and 2.00.01 (2.0001) stays below 10.00 (10), unlike a text comparison.
        Assert.Equal(3.0104, VersionHelper.ConvertValue("3.01.04"));
        Assert.True(VersionHelper.ConvertValue("3.01.00") < VersionHelper.ConvertValue("3.01.04"));
        Assert.True(VersionHelper.ConvertValue("2.00.01") < VersionHelper.ConvertValue("10.00"));
    }

    [Fact]
    public void CommandStringFormatter_turns_text_into_hex_bytes_and_keeps_quoted_hex()
    {
        // Plain characters become their two-digit hex codes, and a quoted hex pair such as '0D'
        // passes through as that byte. Quoted text that is not hex keeps its quote characters as
        // bytes.
        Assert.Equal(new[] { "41", "62", "0D" }, CommandStringFormatter.ToHexStringArray("Ab'0D'"));
        Assert.Equal(new[] { "27", "78", "27" }, CommandStringFormatter.ToHexStringArray("'x'"));
    }
}
