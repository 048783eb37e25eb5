/*
 * Holds a list of DependencyOption entries and offers one object to all of them, so each option
 * whose type the object fits receives it through its own setter action. Enumeration walks the same
 * list the constructor received.
 */
using System.Collections;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    public class DependencyOptionGroup: IEnumerable<DependencyOption>
    {
        private List<DependencyOption> Options { get; set; }

        public DependencyOptionGroup(List<DependencyOption> options)
        {
            Options = options;
        }

        /// <summary>
        /// 渡された依存オブジェクトから、設定されている型のオブジェクトに対して設定を行います。
        /// </summary>
        /// <param name="dependency"></param>
        public void SetDependency(object dependency)
        {
            // Options run in list order, and the ones that don't match skip quietly, so zero, one
            // or several setters may fire for one object.
            foreach (var item in Options) {
                item.SetDependency(dependency);
            }
        }

        public IEnumerator<DependencyOption> GetEnumerator()
        {
            return ((IEnumerable<DependencyOption>)Options).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)Options).GetEnumerator();
        }
    }
}
