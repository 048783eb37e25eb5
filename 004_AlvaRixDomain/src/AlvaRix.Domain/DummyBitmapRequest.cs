/*
 * Builds requests with no headers or body, whose bitmap file is a static array. InitDummyBody must
 * run before Create, or WindowsBitmapFile stays null, and every request created shares that one
 * array.
 */
using System.Runtime.Serialization;

namespace AlvaRix.Domain
{
    [DataContract]
    public class DummyBitmapRequest : SendingBitmapRequest
    {
        private static byte[] DummyWindowsBitmapFile { get; set; }

        public DummyBitmapRequest(byte[] windowsBitmapFile) : base(null, null) 
        {
            WindowsBitmapFile = windowsBitmapFile;
        }

        public static DummyBitmapRequest Create() 
        {
            return new DummyBitmapRequest(DummyWindowsBitmapFile);

        }

        public static void InitDummyBody(IDummyBitmapBodyReader reader) 
        {
            DummyWindowsBitmapFile = reader.Read();
        }
    }
}
