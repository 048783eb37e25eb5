/*
 * Holds the input channels assigned to one output and checks that list when the object is
 * constructed.
 */
using BRIVIRIO.Utility;
using System;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class BitmapAssignOutputChannel
    {
        public List<BitmapAssignedInputChannel> AssignedInputChannel { get; private set; }
        public BitmapAssignOutputChannel(List<BitmapAssignedInputChannel> assignedInputChannels)
        {
            // Throws ArgumentException when the check returns true, which happens only when
            // HasDuplication on the Input key returns true.
            if (this.ValidateAssignedInputChannels(assignedInputChannels))
            {
                throw new ArgumentException();
            }

            this.AssignedInputChannel = assignedInputChannels;
        }

        private bool ValidateAssignedInputChannels(List<BitmapAssignedInputChannel> assignedInputChannels)
        {
            // Null and empty lists return false, so they pass the constructor's check and are
            // stored unchanged.
            if (assignedInputChannels == null) return false;
            if (assignedInputChannels.Count == 0) return false;

            return assignedInputChannels.HasDuplication(s => s.Input);
        }
    }
}
