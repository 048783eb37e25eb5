/*
 * Builds reset patterns for a JSON port document as pairs of callbacks: one resets a single port,
 * the other resets every port. Both set the numeric parameters to initValue and edit the given
 * json in place before returning it. The three factories differ only in how the Link parameter is
 * set and in how many Number groups the single-port reset touches.
 */
namespace AlvaRix.Domain
{
    class IDKJSONInitPatternColor
    {
        public static IDKJSONInitPattern Create(int initValue = 0)
        {
            // Resets one port. Number needs at least three groups, and each Param list must reach
            // index port, or the indexing throws.
            return new IDKJSONInitPattern((url, port, json) =>
            {
                json.Number[0].Param[port].Current = initValue;
                json.Number[1].Param[port].Current = initValue;
                json.Number[2].Param[port].Current = initValue;
                // Link goes back to its own Default rather than to initValue. For example, Default
                // 1 with initValue 0 leaves the Numbers at 0 and Link at 1.
                json.Link.Param[port].Current = json.Link.Param[port].Default;
                return json;
            },

            (url, json) =>
            {
                // The all-ports reset walks every Number group, including any beyond the first
                // three.
                foreach (var i in json.Number)
                {
                    foreach (var j in i.Param)
                    {
                        j.Current = initValue;
                    }
                }

                foreach (var i in json.Link.Param)
                {
                    i.Current = i.Default;
                }

                return json;
            });
        }
        public static IDKJSONInitPattern CreateLinkOn(int initValue = 0)
        {
            return new IDKJSONInitPattern((url, port, json) =>
            {
                json.Number[0].Param[port].Current = initValue;
                json.Number[1].Param[port].Current = initValue;
                json.Number[2].Param[port].Current = initValue;
                // Link is forced to 1 whatever its Default is.
                json.Link.Param[port].Current = 1;
                return json;
            },

            (url, json) =>
            {
                foreach (var i in json.Number)
                {
                    foreach (var j in i.Param)
                    {
                        j.Current = initValue;
                    }
                }

                foreach (var i in json.Link.Param)
                {
                    i.Current = 1;
                }
                return json;
            });
        }
        public static IDKJSONInitPattern CreateLinkOnAndOnOff(int initValue = 0)
        {
            return new IDKJSONInitPattern((url, port, json) =>
            {
                json.Number[0].Param[port].Current = initValue;
                json.Number[1].Param[port].Current = initValue;
                json.Number[2].Param[port].Current = initValue;
                // This factory also resets a fourth group, so Number needs at least four entries
                // here.
                json.Number[3].Param[port].Current = initValue;
                json.Link.Param[port].Current = 1;
                return json;
            },

            (url, json) =>
            {
                foreach (var i in json.Number)
                {
                    foreach (var j in i.Param)
                    {
                        j.Current = initValue;
                    }
                }

                foreach (var i in json.Link.Param)
                {
                    i.Current = 1;
                }
                return json;
            });
        }
    }
}
