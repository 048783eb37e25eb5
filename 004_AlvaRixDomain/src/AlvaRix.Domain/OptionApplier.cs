/*
 * Forwards the product model unit, dispatcher and option connector group unchanged to the action
 * given at construction, so Apply does whatever that action does.
 */
using BRIVIRIO.Product;
using BRIVIRIOFlux;

namespace AlvaRix.Domain;


public class OptionApplier
{
    Action<ProductModelUnit, Dispatcher, OptionConnectorGroup> AppliyAction { get; set; }

    public OptionApplier(
        Action<ProductModelUnit, Dispatcher, OptionConnectorGroup> appliyAction
    )
    {
        AppliyAction = appliyAction;
    }

    public void Apply(
        ProductModelUnit productModelUnit,
        Dispatcher dispatcher,
        OptionConnectorGroup optionConnectors
    )
    {
        // Invoke throws if the action was passed as null.
        AppliyAction.Invoke(productModelUnit, dispatcher, optionConnectors);
    }
}
