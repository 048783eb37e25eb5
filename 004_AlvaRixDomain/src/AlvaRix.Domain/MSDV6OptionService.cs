/*
 * Provides an option service under the key "MSD-V6" whose factory methods return extractor,
 * applier and validator objects that wrap this class's own methods as delegates.
 */
using BRIVIRIO.Product;
using System;
using System.Text.Json;

namespace AlvaRix.Domain
{
    public partial class MSDV6OptionService : IOptionService
    {
        public string Key => "MSD-V6";

        public OptionExtractor CreateOptionExtractor()
        {
            return new OptionExtractor(GetOptionConnectors);
        }

        public OptionApplier CreateOptionApplier()
        {
            return new OptionApplier(Apply);
        }

        /// <summary>
        /// The caller-supplied JSON lookup function is passed to the validator unchanged, beside
        /// the input and output connector checks.
        /// </summary>
        public OptionConnectorValidater CreateOptionValidater(Func<string, string> getTargetJsonFunc)
        {
            return new OptionConnectorValidater(ValidateInputConnecor, ValidateOutputConnecor, getTargetJsonFunc);
        }
    }
}
