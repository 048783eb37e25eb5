/*
 * Keeps an indexed, serializable list of bitmap requests. Each slot starts as a new empty request
 * and is replaced through Update. The KnownType entries let the serializer handle the derived
 * dummy request when it is stored in the private list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlvaRix.Domain
{
    [DataContract]
    [KnownType(typeof(SendingBitmapRequest))]
    [KnownType(typeof(DummyBitmapRequest))]

    public class SendingBitmapBodyGroup : IEnumerable<SendingBitmapRequest>
    {
        [DataMember]
        private List<SendingBitmapRequest> Bitmaps { get; set; } = new List<SendingBitmapRequest>();

        /// <summary>
        /// The loop runs from 0 to count inclusive, so the default of 4 gives five slots.
        /// </summary>
        public SendingBitmapBodyGroup(int count = 4)
        {
            for (int i = 0; i <= count; i++)
            {
                Bitmaps.Add(SendingBitmapRequest.Empty);
            }
        }

        public SendingBitmapRequest this[int index]
        {
            get { return Bitmaps[index]; }
        }

        public void Update(int index, SendingBitmapRequest bitmapBody)
        {
            Bitmaps[index] = bitmapBody;
        }

        public void Clear()
        {
            Bitmaps.Clear();
            // Clear always refills five slots, whatever count the constructor was given.
            int count = 4;
            for (int i = 0; i <= count; i++)
            {
                Bitmaps.Add(SendingBitmapRequest.Empty);
            }
        }

        public IEnumerator<SendingBitmapRequest> GetEnumerator()
        {
            return Bitmaps.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Bitmaps.GetEnumerator();
        }
    }
}
