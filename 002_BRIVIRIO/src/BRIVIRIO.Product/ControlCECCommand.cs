/*
 * Carries a CEC relay command: a no-reply processing setting and a group of CEC outputs. Its own
 * channel helpers enumerate the group, and the group yields clones. The lists they return
 * therefore hold copies, unlike the same-named methods on CECOutputGroup, which return the stored
 * instances.
 */
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// 中継コマンドCEC
    /// </summary>
    public class ControlCECCommand : ExternalCommand
    {
        public ProcessingNoReply ProcessingNoReply { get; private set; }
        public CECOutputGroup CECOutputs { get; private set;}

        public ControlCECCommand(ProcessingNoReply processingNoReply, CECOutputGroup CECoutputs)
        {
            this.ProcessingNoReply = processingNoReply;
            // The group is kept by reference, not copied.
            CECOutputs = CECoutputs;
        }

        /// <summary>
        /// Hides the base Clone instead of overriding it. When called through an ExternalCommand or
        /// ICloneable reference, the base MemberwiseClone runs, and that copy shares the same
        /// group.
        /// </summary>
        public ControlCECCommand Clone()
        {
            // Enumerating the group already yields clones, and each of those is cloned again, so
            // the new command shares no output objects with this one. ProcessingNoReply is passed
            // as is.
            var copiedlist = new List<CECOutput>();
            foreach (var item in CECOutputs)
            {
                copiedlist.Add((CECOutput)item.Clone());
            }
            
            return new ControlCECCommand(this.ProcessingNoReply, new CECOutputGroup(copiedlist));
        }

        /// <summary>
        /// 2重チャンネルを含んでいる場合trueを返却
        /// </summary>
        /// <returns></returns>
        public bool HasDoubleChannelType()
        {
            // Uses the same early exit as CECOutputGroup.HasDoubleChannelType, with any non-HDMI
            // type counted as HDBaseT.
            bool isHDMI = false;
            bool isHDBaseT = false;
            foreach (var item in CECOutputs)
            {
                if (item.ChannelType == CECChannelType.HDMI)
                {
                    if (isHDBaseT)
                    {
                        return true;
                    }
                    else
                    {
                        isHDMI = true;
                    }
                }
                else
                {
                    if (isHDMI)
                    {
                        return true;
                    }
                    else
                    {
                        isHDBaseT = true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a new list on each call, filled with clones taken from the group's enumerator.
        /// </summary>
        public List<CECOutput> GetHDMIOutput()
        {
            var items = new List<CECOutput>();
            foreach (var item in this.CECOutputs)
            {
                if (item.ChannelType == CECChannelType.HDMI)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        public List<CECOutput> GetHDBaseTOutput()
        {
            var items = new List<CECOutput>();
            foreach (var item in this.CECOutputs)
            {
                if (item.ChannelType == CECChannelType.HDBaseT)
                {
                    items.Add(item);
                }
            }
            return items;
        }
    }
}
