/*
 * Accumulates received text and cuts it into frames that start with InitiationCondition and end
 * with ExitCondition, queuing them for Read in arrival order. Text that contains no start marker
 * at all is queued whole as one entry, and the buffer is cleared. A start marker without an end
 * marker stays buffered until more text arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.IO.Server
{
    internal class MessageBuffer
    {
        public string InitiationCondition { get; private set; } = string.Empty;
        public string ExitCondition { get; private set; } = string.Empty;
        public int Count
        {
            get
            {
                return MessageQueue.Count;
            }
        }
        private string StringBuffer { get; set; } = string.Empty;
        private Queue<string> MessageQueue { get; set; }

        public MessageBuffer(string initiationCondition, string exitCondition)
        {
            InitiationCondition = initiationCondition;
            ExitCondition = exitCondition;
            Initialize();
        }

        public void Bufffering(string message)
        {
            // Appends the text, then tries to extract frames; check Count afterwards to see
            // whether anything was queued.
            StringBuffer += message;
            IfNeededEnqueMessage();
        }

        /// <summary>
        /// Returns an empty string when nothing is queued instead of throwing.
        /// </summary>
        public string Read()
        {
            if(MessageQueue.Count < 1)
            {
                return string.Empty;
            }
            return MessageQueue.Dequeue();
        }

        private void Initialize()
        {
            MessageQueue = new Queue<string>();
        }

        /// <summary>
        /// IndexOf returns -1 only when the marker is absent, so the branches for 0 and for
        /// positive positions both extract frames, and the fallthrough handles text with no marker.
        /// An empty buffer also takes the fallthrough and queues an empty string.
        /// </summary>
        private void IfNeededEnqueMessage()
        {
            lock(StringBuffer)
            {
                int iniPoint = StringBuffer.IndexOf(InitiationCondition);
                if (0 < iniPoint)
                {
                    EnqueValidMessage();
                    return;
                }
                if (iniPoint == 0)
                {
                    EnqueValidMessage();
                    return;
                }
                string invalidMessage = StringBuffer;
                MessageQueue.Enqueue(invalidMessage);
                StringBuffer = string.Empty;
            }
        }

        private void EnqueValidMessage()
        {
            int iniPoint = StringBuffer.IndexOf(InitiationCondition);
            while (0 <= iniPoint)
            {
                if (iniPoint < 0)
                {
                    return;
                }
                if (StringBuffer.Length - 1 < iniPoint)
                {
                    return;
                }
                int exitPoint = StringBuffer.IndexOf(ExitCondition, iniPoint);
                if (exitPoint < iniPoint)
                {
                    return;
                }
                int validLength = exitPoint - iniPoint + ExitCondition.Length;
                if (validLength < 1)
                {
                    return;
                }
                if (StringBuffer.Length < validLength)
                {
                    return;
                }
                string validMessage = StringBuffer.Substring(iniPoint, validLength);
                MessageQueue.Enqueue(validMessage);
                // Removal starts at 0, so any text before the start marker is dropped along with
                // the frame.
                StringBuffer = StringBuffer.Remove(0, exitPoint + ExitCondition.Length);
                if (StringBuffer.Length < 1)
                {
                    return;
                }
                iniPoint = StringBuffer.IndexOf(InitiationCondition);
            }
        }
    }
}
