using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// One stored item of a <see cref="ProductModelUnit"/>: its value, its default value and the rule a new value must pass.
    /// </summary>
    public class StoreNode
    {
        /// <summary>
        /// Nodes falls back to an empty collection, so it is never null after construction.
        /// </summary>
        public StoreNode(string iD, object value, Predicate<object> validate, object defaultValue, StoreNodeCollection nodes = null)
        {
            ID = iD;
            Value = value;
            Validate = validate;
            // The value is changed in place by those who read it: the default keeps its own copy.
            DefaultValue = defaultValue is JToken json ? json.DeepClone() : defaultValue;
            Nodes = nodes ?? new StoreNodeCollection();
        }

        public string ID { get; private set; }

        public object Value { get; private set; }

        public object DefaultValue { get; private set; }

        public Predicate<object> Validate { get; private set; }

        public StoreNodeCollection Nodes { get; private set; }

        /// <summary>
        /// Stores the value when it passes the rule.
        /// </summary>
        public bool SetValue(object value)
        {
            // A null Validate accepts every value, null included. On rejection Value keeps its
            // previous content.
            if (Validate != null && !Validate(value))
            {
                return false;
            }
            Value = value;
            return true;
        }
    }

    public class StoreNodeCollection : List<StoreNode>
    {
    }
}
