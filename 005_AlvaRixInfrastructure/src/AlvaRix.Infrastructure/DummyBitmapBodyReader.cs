/*
 * Loads the image file named by ProgramFileName.DummyBitmapFile and returns it re-encoded as BMP
 * bytes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure
{
    public class DummyBitmapBodyReader : IDummyBitmapBodyReader
    {
        public byte[] Read()
        {
            var data = new Bitmap(ProgramFileName.DummyBitmapFile);
            var stream = new MemoryStream();
            data.Save(stream, ImageFormat.Bmp);

            // ToArray returns the whole buffer whatever the stream position.
            return stream.ToArray();
        }
    }
}
