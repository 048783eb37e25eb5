/*
 * Builds CommandLink objects from an event number by looking up the event's name and execution
 * condition in a table keyed by event number. CreateObject turns a generic argument array into
 * that lookup plus a list of link targets, and then goes through Create.
 */
using BRIVIRIO.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public class CommandLinkCreator : ICreator
    {
        public string Key
        {
            get { return "CommandLink"; }
        }

        private Dictionary<int, CommandLinkInfo> ProductModelTable { get; set; }
        public CommandLinkCreator(Dictionary<int, CommandLinkInfo> productModelTable )
        {
            // The table must not be null; it is kept by reference, not copied.
            if (productModelTable == null) throw new ArgumentNullException();

            this.ProductModelTable = productModelTable;
        }

        /// <summary>
        /// </summary>
        /// <param name="eventNo"></param>
        /// <param name="linkTargets"></param>
        /// <returns></returns>
        public CommandLink Create(int eventNo, LinkTargetCommandGroup linkTargets = null)
        {
            // An event number that is missing from the table makes the indexer throw
            // KeyNotFoundException.
            CommandLinkInfo info = this.ProductModelTable[eventNo];
            return new CommandLink(info.Name, eventNo, info.ExecutionConditionTag, linkTargets);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args">
        /// Length = 11
        ///     0    : public int? eventNo
        ///     1~10 : public int? linkTargetNo
        ///</param>
        /// <returns></returns>
        public object CreateObject(params object[] args)
        {
            // args[0] must be a boxed int. Null entries after it are dropped and the rest keep
            // their order, so args {5, 2, null, 7} gives event 5 with targets 2 and 7.
            int eventNo = (int)args[0];
            LinkTargetCommandGroup linkTargets = new LinkTargetCommandGroup(
                args.Skip(1)
                .Where(s => s != null)
                .Select(s => new LinkTargetCommand((int)s))
                .ToList());
            return this.Create(eventNo, linkTargets);
        }
    }
}
