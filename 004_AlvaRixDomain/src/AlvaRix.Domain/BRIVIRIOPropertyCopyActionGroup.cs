/*
 * Holds the copy actions for one product together with a shared dispatcher. A copy request for a
 * base property name goes to every action whose PropertyName equals that name exactly, in list
 * order. Each action gets the same port, API data and the group's dispatcher. Enumerating the
 * group walks the underlying list directly.
 */
using System.Collections;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    /// <summary>
    /// CopyActionをまとめて保持するクラス
    /// </summary>
    public class BRIVIRIOPropertyCopyActionGroup : IEnumerable<BRIVIRIOPropertyCopyAction>
    {
        #region Properties
        /// <summary>
        /// 対象プロパティごとのコピー処理のリスト
        /// </summary>
        private List<BRIVIRIOPropertyCopyAction> Actions { get; set; }

        private string ProductID { get; set; }
        private BRIVIRIOFlux.Dispatcher Dispatcher { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// 生成時はAPIごとの情報を渡す。JsonDataFactoryのCreateAPIJsonプロパティで取得できる
        /// </summary>
        /// <param name="actions"></param>
        public BRIVIRIOPropertyCopyActionGroup(List<BRIVIRIOPropertyCopyAction> actions, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            Actions = actions;
            ProductID = productID;
            Dispatcher = dispatcher;
        }

        /// <summary>
        /// オリジナルプロパティ名で指定する。リソースプロパティのプロパティ名ではないので注意。
        /// </summary>
        /// <param name="basePropertyName"></param>
        /// <param name="port"></param>
        /// <param name="propertyAPIData"></param>
        public void Copy(string basePropertyName, string port, BRIVIRIOPropertyAPIData propertyAPIData)
        {
            var propertyActions = GetActions(basePropertyName);

            if (propertyActions == null)
            {
                return;
            }

            // Names may repeat: if two actions are registered under one base name, both copies
            // run, one after the other, in registration order.
            foreach (var action in propertyActions)
            {
                action.Copy(port, propertyAPIData, Dispatcher);
            }
        }

        private BRIVIRIOPropertyCopyAction? GetAction(string basePropertyName, string targetPropertyName)
        {
            BRIVIRIOPropertyCopyAction? result = null;

            foreach (var item in Actions)
            {
                if (item.PropertyName != basePropertyName)
                {
                    continue;
                }

                result = item;
            }

            return result;
        }

        /// <summary>
        /// The match uses plain string equality against PropertyName, so it is case-sensitive. The
        /// result is a fresh list, which is empty when no action matches.
        /// </summary>
        private List<BRIVIRIOPropertyCopyAction> GetActions(string url)
        {
            List<BRIVIRIOPropertyCopyAction> result = new List<BRIVIRIOPropertyCopyAction>();

            foreach (var item in Actions)
            {
                if (item.PropertyName != url)
                {
                    continue;
                }

                result.Add(item);
            }

            return result;
        }

        #endregion

        #region Iterateable
        public IEnumerator<BRIVIRIOPropertyCopyAction> GetEnumerator()
        {
            // This returns the enumerator of the list given to the constructor, so changes the
            // caller makes to that list show up here. Changing the list during enumeration makes
            // the enumerator throw.
            return Actions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Actions.GetEnumerator();
        }
        #endregion
    }
}
