/*
 * Builds the connector keys for one product model from a dynamic option description, keeping only
 * options whose Product equals the model.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain;

public class OptionConnectorKeyGroupFactory
{
    private dynamic OptionConnectors { get; set; }

    public OptionConnectorKeyGroupFactory(dynamic optionConnectors)
    {
        OptionConnectors = optionConnectors;
    }

    public OptionConnectorKeyGroup Create(string model)
    {
        var optionConnectorKeys = new List<OptionConnectorKey>();

        foreach (var option in OptionConnectors.Options)
        {
            // A model that matches no option yields an empty key group.
            if (option.Product != model)
            {
                continue;
            }

            foreach (var connector in option.Connectors)
            {
                // Enum.Parse throws if the connector's type text names no OptionConnectorType
                // member; the boxed result is converted to the enum at run time.
                OptionConnectorType type = Enum.Parse(typeof(OptionConnectorType), connector.Type.Value);
                int id = connector.Number;
                optionConnectorKeys.Add(new OptionConnectorKey(type, id));
            }
        }

        return new OptionConnectorKeyGroup(optionConnectorKeys);
    }
}
