/*
 * Builds an OptionPatternInformationGroup for one product from a dynamic object. Each entry in its
 * Options whose Product equals the model adds all of its Patterns. Each pattern becomes an
 * OptionPatternInformation built from its parsed connector type and parsed board models. If
 * nothing matches, the result is an empty group.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    public class OptionPatternInformationGroupFactory
    {
        private dynamic OptionConnectors { get; set; }

        public OptionPatternInformationGroupFactory(dynamic optionConnectors)
        {
            OptionConnectors = optionConnectors;
        }

        public OptionPatternInformationGroup Create(string model)
        {
            List<OptionPatternInformation> list = new List<OptionPatternInformation>();
            foreach (var x in OptionConnectors.Options)
            {
                if (x.Product == model)
                {
                    foreach (var y in x.Patterns)
                    {
                        // Enum.Parse throws on a name missing from the enum. The dynamic argument
                        // makes this call dynamically bound, so its result converts to the enum.
                        OptionConnectorType type = Enum.Parse(typeof(OptionConnectorType), y.Type.Value);
                        List<Domain.OptionConnectorBoardModel> models = new List<OptionConnectorBoardModel>();
                        foreach (var z in y.Models)
                        {
                            OptionConnectorBoardModel model1 = Enum.Parse(typeof(OptionConnectorBoardModel), z.Value);
                            models.Add(model1);
                        }
                        list.Add(new OptionPatternInformation(type, models.ToArray()));
                    }
                }
            }

            return new OptionPatternInformationGroup(list);
        }
    }
}
