/*
 * Part of a partial class implementing IVideoAreaDesignGroupFactory that holds a window count of 4
 * and a fixed list of property file paths.
 */
using System.Collections.ObjectModel;

namespace AlvaRix.Domain;

/// <summary>
/// V-Series の各表示装置のコンフィグ項目に対し、
/// プロパティ名で照合してビルドアップしたデザイングループを返すファクトリ。
/// </summary>
internal partial class ICP_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
{
    /// <summary>
    /// Set once per instance to 4; being readonly, it cannot be reassigned after construction.
    /// </summary>
    private readonly int WindowCount = 4;

    /// <summary>
    /// The inner List is created inline and wrapped in a ReadOnlyCollection, so callers cannot add,
    /// remove or reorder entries. The paths are relative, and port.json appears under both
    /// outputimage and outputsettings, so each entry is a full path rather than a bare file name.
    /// </summary>
    public ReadOnlyCollection<string> TargetProperties { get; } = new(new List<string>()
    {
        "property/outputimage/resolution.json",
        "property/outputimage/background_color.json",
        "property/outputimage/image_position.json",
        "property/outputimage/image_size.json",
        "property/outputimage/pinp_window_display.json",
        "property/outputimage/port.json",
        "property/crosspoint/channel_select.json",
        "property/outputsettings/no_signal_image.json",
        "property/outputsettings/port.json",
        "property/outputimage/window_image_position.json",
        "property/outputimage/window_image_size.json",
        "property/outputimage/window_priority.json",
        "property/outputimage/window_background.json",
        "property/outputimage/overlay_text_position.json",
        "property/outputimage/overlay_text_size.json",
        "property/outputimage/border_size.json",
        "property/outputimage/border_color.json",
        "property/crosspoint/name_edit.json",
    });
}
