/*
 * Holds an ordered collection of CEC outputs addressed by 1-based number. Reads through
 * GetByNumber and through enumeration return clones, so changing a returned item leaves the stored
 * one unchanged. Update stores the given instance itself. The two channel filters collect the
 * stored instances rather than clones and wrap them in a CECOutputList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public class CECOutputGroup : IEnumerable<CECOutput>
    {
        private List<CECOutput> CECOutputs { get; set; }

        public CECOutputGroup(IEnumerable<CECOutput> cecOutputs)
        {
            // A null source gives an empty group. ToList copies the sequence, so later changes to
            // the source collection do not reach the group.
            CECOutputs = cecOutputs != null ? cecOutputs.ToList() : new List<CECOutput>();
        }

        public void Update(int number, CECOutput cecOutput)
        {
            // Numbers are 1-based, so the valid range is 1 to Count. For example, with 4 items, 5
            // and 0 both throw, and 4 maps to index 3.
            if (CECOutputs.Count < number) throw new ArgumentException();
            if (number < 1) throw new ArgumentException();
            if (cecOutput == null) throw new ArgumentException();
            var index = number - 1;
            // The caller's instance is stored directly, so the caller still holds a reference to
            // the stored item.
            this.CECOutputs[index] = cecOutput;
        }

        public CECOutput GetByNumber(int number)
        {
            if (CECOutputs.Count < number) throw new ArgumentException();
            if (number < 1) throw new ArgumentException();
            var index = number - 1;
            // Returns a clone, so setting ControlCommand on the result does not change the stored
            // output.
            return (CECOutput)CECOutputs[index].Clone();
        }

        #region IEnumerable

        public IEnumerator<CECOutput> GetEnumerator()
        {
            // Each item is cloned and the clones are put into a new list before enumeration
            // starts. The caller therefore walks a snapshot, and an Update made during the loop
            // neither shows up nor breaks it.
            return this.CECOutputs
                .Select(s => (CECOutput)s.Clone())
                .ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// 2重チャンネルを含んでいる場合trueを返却
        /// </summary>
        /// <returns></returns>
        public bool HasDoubleChannelType()
        {
            // Returns true as soon as both an HDMI entry and a non-HDMI entry have been seen, in
            // either order. Every type other than HDMI counts as HDBaseT here. For example, [HDMI,
            // HDMI, HDBaseT] returns true at the third item, while an empty group returns false.
            bool isHDMI = false;
            bool isHDBaseT = false;
            foreach (var item in this.CECOutputs)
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

        public CECOutputList GetHDMIOutput()
        {
            // Keeps the stored instances, not clones, so the resulting list refers to the same
            // objects as this group.
            var items = new List<CECOutput>();
            foreach (var item in this.CECOutputs)
            {
                if (item.ChannelType == CECChannelType.HDMI)
                {
                    items.Add(item);
                }
            }
            return new CECOutputList(items);
        }

        public CECOutputList GetHDBaseTOutput()
        {
            // Matches HDBaseT exactly, unlike the double-channel check, which treats any non-HDMI
            // type as HDBaseT.
            var items = new List<CECOutput>();
            foreach (var item in this.CECOutputs)
            {
                if (item.ChannelType == CECChannelType.HDBaseT)
                {
                    items.Add(item);
                }
            }
            return new CECOutputList(items);
        }

        #endregion IEnumerable
    }
}
