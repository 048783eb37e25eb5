/*
 * Builds a device unit from inline property JSON, sends one property API update through the
 * device's settings service and checks what the update changed in other properties. Input timing
 * initialization should reset only the named port's entries to their Default. Switching the
 * advanced menu on should raise both the menu's Current and the product's MachineLevel to 1.
 */
using AlvaRix.Domain;
using BRIVIRIOFlux;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>What else a device's property API data sets off in its settings: menu initializers and property linkers.</summary>
public class SettingsUpdateTests
{
    [Fact]
    public void Input_timing_initialization_resets_start_position_and_active_area_of_its_port_only()
    {
        var dispatcher = new Dispatcher();
        // The port table lists in1 then in2, and each Param array holds one entry per port in that
        // order, so index 1 belongs to in2.
        var unit = Devices.Unit(dispatcher, "MSD-V41U", "3.00.00",
            ("property/inputtiming/port.json", Devices.Ports("in1", "in2")),
            ("property/inputtiming/start_position.json", "{'Number':[{'Data':{'id':'START_POSITION_H'},'Param':[{'Current':12,'Default':0},{'Current':34,'Default':0}]}," +
                                                         "{'Data':{'id':'START_POSITION_V'},'Param':[{'Current':56,'Default':0},{'Current':78,'Default':0}]}]}"),
            ("property/inputtiming/active.json", "{'Number':[{'Data':{'id':'ACTIVE_H'},'Param':[{'Current':1000,'Default':1920},{'Current':1000,'Default':1920}]}," +
                                                 "{'Data':{'id':'ACTIVE_V'},'Param':[{'Current':500,'Default':1080},{'Current':500,'Default':1080}]}]}"));

        Devices.Service(dispatcher, unit).Update(unit.ProductID, "property/inputtiming/input_timing_init.json",
            BRIVIRIOPropertyAPIData.Create("id%5B%5D=INPUT_TIMING_INIT&value%5B%5D=1&port=in2"));

        // Collects the Current of each port for one Number entry; for example, START_POSITION_H
        // gives [12, 0] after the reset.
        int[] Currents(string name, int number) =>
            Devices.Value(unit, name)["Number"]![number]!["Param"]!.Select(s => (int)s["Current"]!).ToArray();
        Assert.Equal(new[] { 12, 0 }, Currents("property/inputtiming/start_position.json", 0));
        Assert.Equal(new[] { 56, 0 }, Currents("property/inputtiming/start_position.json", 1));
        // For in2, ACTIVE_H and ACTIVE_V return to their Defaults of 1920 and 1080, while in1
        // keeps 1000 and 500.
        Assert.Equal(new[] { 1000, 1920 }, Currents("property/inputtiming/active.json", 0));
        Assert.Equal(new[] { 500, 1080 }, Currents("property/inputtiming/active.json", 1));
    }

    [Fact]
    public void Advanced_menu_switched_on_raises_the_machine_level_of_the_product()
    {
        var dispatcher = new Dispatcher();
        var unit = Devices.Unit(dispatcher, "ICP-V41U", "1.00",
            ("property/systemsettings/advanced_menu.json", "{'Data':[{'id':'ADVANCED_MENU_OFF'},{'id':'ADVANCED_MENU_ON'}],'Param':[{'Current':0}]}"),
            ("property/property_product.json", "{'Product':[{'MachineLevel':0}]}"));

        Devices.Service(dispatcher, unit).Update(unit.ProductID, "property/systemsettings/advanced_menu.json",
            BRIVIRIOPropertyAPIData.Create("id%5B%5D=ADVANCED_MENU_ON&value%5B%5D=1"));

        // ADVANCED_MENU_ON is the second Data entry, and the menu's Current becomes 1.
        Assert.Equal(1, (int)Devices.Value(unit, "property/systemsettings/advanced_menu.json")["Param"]![0]!["Current"]!);
        Assert.Equal(1, (int)Devices.Value(unit, "property/property_product.json")["Product"]![0]!["MachineLevel"]!);
    }
}
