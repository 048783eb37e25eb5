/*
 * Each test gets a fresh ShippedSolution, since xUnit makes a new class instance per test. Choose
 * sets device 0001's model and firmware, SetValue feeds a property through the series converter,
 * and WriteTo runs the whole write against a local Switcher. That Switcher is built from the
 * shipped model data and returns what the writer stored about the device.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using SwitcherStandIn;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>
/// An MSD-V41U device of the shipped model data (firmware 3.00.00 and 3.01.04), given to device 0001 as the configuration
/// form gives it; online against the switcher stand-in on 127.0.0.1 (TCP 1100, HTTP 80).
/// </summary>
public class MsdV4Tests
{
    private const string Model = "MSD-V41U", Older = "3.00.00", Newer = "3.01.04";
    private const string Resolution = "property/outputimage/resolution.json";
    private readonly ShippedSolution solution = new();

    [Fact]
    public void A_set_output_crop_goes_through_the_MSD_V4_converter_into_the_image_display()
    {
        var device = solution.Choose(Model, Older);

        solution.SetValue(device, "property/outputimage/image_crop.json", "id%5B%5D=IMAGE_CROP_L&value%5B%5D=10.00&port=out1");

        // The crop of 10.00 is stored scaled by 100 as 1000. The linked output_image_disp crop
        // then holds 192 as its first value and 0 in the other three.
        Assert.Equal(1000, (int)Devices.Value(device.DeviceSettings, "property/outputimage/image_crop.json")["Number"]![0]!["Param"]![0]!["Current"]!);
        Assert.Equal(new[] { 192, 0, 0, 0 }, Devices.Value(device.DeviceSettings, "property/outputimage/output_image_disp.json")["Crop"]!["Param"]![0]!["Current"]!.Select(s => (int)s));
    }

    [Fact]
    public void Writing_to_an_older_firmware_moves_the_settings_to_it_and_posts_an_auto_B_resolution_that_the_filters_mark_incompatible()
    {
        const string autoB = "id%5B%5D=RESOLUTION_AUTO_B&value%5B%5D=1&port=out1";
        // The settings are made for the newer firmware while the Switcher reports the older one,
        // so the write has to move them down to it.
        var device = solution.Choose(Model, Newer);
        device.UpdateIPAddress("127.0.0.1");
        solution.SetValue(device, Resolution, autoB);
        var switcher = new Switcher(Model, Older, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wwwroot/BrowserPages/MSD-V4/wwwroot/html/brivirio_js/model_data"));

        var stores = solution.WriteTo(switcher);

        var filters = solution.Get<BRIVIRIOPropertyAPIFiltersFactory>().Create(Model);
        // Validate accepts the auto-B string while Filter still marks it InCompatible for this
        // device. The Switcher's record shows it was posted and applied anyway.
        Assert.True(filters.Validate(stores["0001"].GetDto(), Resolution, autoB));
        Assert.Equal(BRIVIRIOPropertyAPIFilterResultType.InCompatible, filters.Filter(stores["0001"].GetDto(), Resolution, autoB).Type);
        Assert.Contains(switcher.Posts, s => s.Property == Resolution && s.Body == autoB && s.Applied);
        // The older firmware receives no image input mode post at all.
        Assert.DoesNotContain(switcher.Posts, s => s.Property == "property/image_input_mode.json");
    }

    [Fact]
    public void Only_the_newer_firmware_writes_the_image_input_mode_and_positions_with_their_dots()
    {
        // Builds the posts for one firmware without any device, by running the sending data
        // creator over the chosen unit's settings.
        string[] Written(string version)
        {
            var unit = solution.Choose(Model, version).DeviceSettings;
            return new SendingDeviceDataCreatorFactory(solution.Get<IDKJSONConverterGroupFactory>()).Create(unit).Create(unit).Select(s => s.PropertyName + ": " + s.DataString).ToArray();
        }

        var older = Written(Older);
        var newer = Written(Newer);

        Assert.DoesNotContain(older, s => s.StartsWith("property/image_input_mode.json"));
        Assert.Contains("property/outputimage/image_position.json: id%5B%5D=IMAGE_POSITION_H&value%5B%5D=0.00&port=out1", older);
        Assert.Contains("property/image_input_mode.json: id%5B%5D=INPUT_MODE_PERCENT&value%5B%5D=0&port=window1", newer);
        // The newer firmware adds a _dot id and value beside each position, in the same post.
        Assert.Contains("property/outputimage/image_position.json: id%5B%5D=IMAGE_POSITION_H&id%5B%5D=IMAGE_POSITION_H_dot&value%5B%5D=0.00&value%5B%5D=0&port=out1", newer);
    }
}
