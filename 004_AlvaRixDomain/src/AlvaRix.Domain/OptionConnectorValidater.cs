using BRIVIRIO.Product;

namespace AlvaRix.Domain;

/// <summary>
/// Combines two injected connector checks. Both receive the same JSON getter.
/// </summary>
public class OptionConnectorValidater
{
    private Func<ProductModelUnit, Func<string, string>, bool> ValidateInputConnecor { get; set; }
    private Func<ProductModelUnit, Func<string, string>, bool> ValidateOutputConnecor { get; set; }

    /// <summary> device-oem接続情報が記載されているjsonファイルを出力する関数を保持 <br/>
    /// first argument is option-type and second argument is connector-number. <br/>
    /// return-type is json-string. </summary>
    private Func<string, string> GetTargetJsonFunc { get; set; }

    public OptionConnectorValidater(
        Func<ProductModelUnit, Func<string, string>, bool> validateInputConnecor,
        Func<ProductModelUnit, Func<string, string>, bool> validateOutputConnecor,
        Func<string, string> getTargetJsonFunc
    )
    {
        ValidateInputConnecor = validateInputConnecor;
        ValidateOutputConnecor = validateOutputConnecor;
        GetTargetJsonFunc = getTargetJsonFunc;
    }

    /// <summary>
    /// Validates the device's settings against the connectors of the device itself (whose firmware is versionInformation).
    /// </summary>
    public bool Validate(Device device, VersionInformation versionInformation)
    {
        return Validate(device.DeviceSettings);
    }

    /// <summary>
    /// The input check runs first, and the output check runs only if it passes. The result is true
    /// only when both pass.
    /// </summary>
    public bool Validate(ProductModelUnit deviceSettings)
    {
        if (!ValidateInputConnecor.Invoke(deviceSettings, GetTargetJsonFunc)) { return false; }
        if (!ValidateOutputConnecor.Invoke(deviceSettings, GetTargetJsonFunc)) { return false; }

        return true;
    }
}
