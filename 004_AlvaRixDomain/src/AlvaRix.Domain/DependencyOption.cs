/*
 * Pairs a target type with a setter callback; an object reaches the callback only when its runtime
 * type is assignable to that type, and otherwise it is skipped without error.
 */
using System;

namespace AlvaRix.Domain
{
    public class DependencyOption
    {
        public Type DependencyType { get; private set; }

        public Action<object> SetDependencyAction { get; private set; }

        public DependencyOption(Type type, Action<object> setDependencyAction)
        {
            DependencyType = type;
            SetDependencyAction = setDependencyAction;
        }

        public bool Validate(object dependency)
        {
            // A null dependency throws NullReferenceException here, before any type check happens.
            var target = dependency.GetType();
            return DependencyType.IsAssignableFrom(target);
        }

        public void SetDependency(object dependency)
        {
            if (!Validate(dependency)) return;

            SetDependencyAction.Invoke(dependency);
        }
    }
}
