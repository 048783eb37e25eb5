/*
 * Wraps a received byte body and, when a body is given, builds a bitmap file from its image
 * section during construction. The section start is found by scanning for a text marker, and the
 * field properties read big-endian values at fixed offsets from it. GetImageDataParts reorders the
 * pixels, GetCorrectedImageDataParts pads the rows, and GetWindowsBitmapFile prepends the header
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;

namespace AlvaRix.Domain
{
    [DataContract]
    public class SendingBitmapRequest
    {
        private const int bgrLength = 3;

        [DataMember]
        public DefaultSendingBitmapHeader Headers { get; private set; }

        [DataMember]
        public byte[] Body { get; private set; }

        [DataMember]
        public byte[] WindowsBitmapFile { get; protected set; }

        /// <summary>
        /// A null body, as with Empty, leaves WindowsBitmapFile null, and Base64BitmapText then
        /// throws.
        /// </summary>
        public SendingBitmapRequest(DefaultSendingBitmapHeader headers = null, byte[] body = null)
        {
            Headers = headers;
            Body = body;
            if (Body != null) 
            {
                WindowsBitmapFile = GetWindowsBitmapFile();
            }
        }

        /// <summary>
        /// Each access builds a new instance, so slots filled from it never share one object.
        /// </summary>
        public static SendingBitmapRequest Empty 
        {
            get { return new SendingBitmapRequest(); } 
        }

        public uint BitmapTotalByteCount
        {
            get
            {
                // The bytes are reversed before BitConverter, so on a little-endian host they read
                // big-endian: 00 00 01 00 gives 256.
                byte[] bitmapTotalByteCountBytes = Body.Skip(StartPosition).Take(4).Reverse().ToArray();
                return BitConverter.ToUInt32(bitmapTotalByteCountBytes, 0);
            }
        }

        public int HeaderSize 
        {
            get
            {
                return Body[StartPosition + 4];
            }
        }

        public int Type 
        {
            get
            {
                return Body[StartPosition + 5];
            }
        }

        public int HorizontalPixel
        {
            get 
            {
                // Two bytes at offset 6, read big-endian in the same way, so 01 2C gives 300. Line
                // below reads offset 8 the same way.
                byte[] horizontalBytes = Body.Skip(StartPosition + 6).Take(2).Reverse().ToArray();
                return BitConverter.ToUInt16(horizontalBytes, 0);
            }
        }

        public int Line
        {
            get
            {
                byte[] horizontalBytes = Body.Skip(StartPosition + 8).Take(2).Reverse().ToArray();
                return BitConverter.ToUInt16(horizontalBytes, 0);
            }
        }

        /// <summary>
        /// Nothing is cached: each read calls GetStartPosition and rescans Body.
        /// </summary>
        private int StartPosition
        {
            get
            {
                return GetStartPosition();
            }
        }

        /// <summary>
        /// Compares Body byte by byte with the UTF-8 marker. On a mismatch it resets the count and
        /// retries the same byte as a new first byte. On a full match it returns the last marker
        /// index plus 5, which skips the four bytes after the marker. With no match it returns 0,
        /// so the fields are then read from the start of Body.
        /// </summary>
        private int GetStartPosition() 
        {
            var reader = Encoding.UTF8.GetBytes("Content-Type: image/bmp");
            var readingCount = 0;

            for (int i = 0; i <= Body.Length - 1; i++) 
            {
                if (reader[readingCount] == Body[i]) 
                {
                    readingCount += 1;
                }
                else 
                {
                    readingCount = 0;

                    if (reader[readingCount] == Body[i])
                    {
                        readingCount += 1;
                    }
                }

                if (readingCount == reader.Length)
                {
                    return i + 5;
                }
            }

            return 0;
        }

        public string Text() 
        {
            return Encoding.UTF8.GetString(Body);
        }


        public byte[] BitmapData 
        {
            get 
            {
                // The count is taken from StartPosition, so it includes the field bytes before the
                // pixels, and Take stops early if Body is shorter.
                return Body.Skip(StartPosition).Take((int)BitmapTotalByteCount).ToArray();
            }
        }

        public string Base64BitmapText
        {
            get => Convert.ToBase64String(WindowsBitmapFile);
        }

        /// <summary>
        /// The fixed parts appended before the pixels add up to 2+4+4+4+4+4+4+2+2+4+4+4+4+4+4 = 54
        /// bytes, the constant used in the size.
        /// </summary>
        private byte[] GetWindowsBitmapFile()
        {
            var file = new List<byte>();

            var byte1 = new byte[] { 0x42, 0x4D };
            var fileSize = new byte[4];
            var byte2 = new byte[] { 0x36, 0x00, 0x00, 0x00 };
            var byte3 = new byte[] { 0x28, 0x00, 0x00, 0x00 };
            // The field named height gets the two bytes HorizontalPixel reads, swapped into
            // little-endian order and widened with two zero bytes. The field named width does the
            // same with Line's bytes.
            var height = new byte[] { Body[StartPosition + 7], Body[StartPosition + 6], 0x00, 0x00 };
            var width = new byte[] { Body[StartPosition + 9], Body[StartPosition + 8], 0x00, 0x00 };
            var byte4 = new byte[] { 0x01, 0x00 };
            var byte5 = new byte[] { 0x18, 0x00 };
            var byte6 = new byte[4];
            var byte7 = new byte[4];
            var byte8 = new byte[] { 0xC3, 0x0E, 0x00, 0x00 };
            var byte9 = new byte[] { 0xC3, 0x0E, 0x00, 0x00 };
            var byte10 = new byte[4];
            var byte11 = new byte[4];
            var imageData = GetCorrectedImageDataParts();

            int heightValue = BitConverter.ToInt32(height, 0);
            int widthValue = BitConverter.ToInt32(width, 0);

            // For example, 300 by 2 gives 54 + 300 * 2 * 3 = 1854. This value is written right
            // after the first two bytes, before the four zero bytes of fileSize.
            var byte25 = BitConverter.GetBytes(54 + heightValue * widthValue * bgrLength).ToArray();

            file.AddRange(byte1);
            file.AddRange(byte25);
            file.AddRange(fileSize);
            file.AddRange(byte2);
            file.AddRange(byte3);
            file.AddRange(height);
            file.AddRange(width);
            file.AddRange(byte4);
            file.AddRange(byte5);
            file.AddRange(byte6);
            file.AddRange(byte7);
            file.AddRange(byte8);
            file.AddRange(byte9);
            file.AddRange(byte10);
            file.AddRange(byte11);
            file.AddRange(imageData);
            return file.ToArray();
        }

        /// <summary>
        /// Cuts the array from GetImageDataParts into rows of HorizontalPixel * 3 bytes and writes
        /// each row followed by zero bytes up to a multiple of four.
        /// </summary>
        private byte[] GetCorrectedImageDataParts()
        {
//4の倍数で1列分の位置を整える
            var file = new List<byte>();

            var dataParts= GetImageDataParts();

            //B,G,Rの場合 unitByteCountは3
            int unitByteCount = 3;
            //1ライン分のバイト数
            int horizontalByte = HorizontalPixel * unitByteCount;

            //一行がどの位置にあればよいか
            int gatewayPosition = 4;

            //整列のため、詰める必要があるバイト数(総数を開始値-余りで算出)
            int alignmentCount = (gatewayPosition - horizontalByte % gatewayPosition) % gatewayPosition;

            // A 5-pixel row has 15 bytes, and 15 % 4 = 3, so one zero byte is added. Integer
            // division drops any partial row left at the end.
            for (int i = 0; i <= dataParts.GetLength(0) / horizontalByte - 1; i++)
            {
                file.AddRange(dataParts.Skip(i * horizontalByte).Take(horizontalByte));

                if (alignmentCount != 0)
                {
                    file.AddRange(Enumerable.Repeat((byte)0, alignmentCount).ToArray());
                }

            }

            return file.ToArray();
        }

        /// <summary>
        /// Reads source rows that hold 4 bytes per pixel, padded to a multiple of 256 pixels, and
        /// returns 3 bytes per pixel with the row order reversed.
        /// </summary>
        private byte[] GetImageDataParts()
        {
            //requestBodyから、1ラインの実在するデータ数を指定
            int realExistsResolutionHorizontal = HorizontalPixel;

//BMPファイルの一列分のデータ数は4の倍数になっている必要がある。
            //そのため、データ数が4の倍数でない場合、4の倍数になるように空白色の値を詰める。
            //BMPファイルとして使用する際には、ファイルの末尾から実在するデータ数まで読み込み、
            //そのデータを反転させる必要があるようだ。
            //たぶん左右反転を実施しないと、描画がねじれて見える。

            //詰めが必要な数を算出
            int missingCount = (256 - realExistsResolutionHorizontal % 256) % 256;
            //詰めを実施する配列の数
            int fillingPixelCount = realExistsResolutionHorizontal + missingCount;
            // For 300 pixels, (256 - 44) % 256 = 212 padding pixels, so a row holds 512 pixels and
            // 848 padding bytes.
            int alignmentPaddingColorLength = missingCount * 4;

            //requestBodyから、先頭16バイトの位置からbitmapデータを取得
            byte[] realExistsDataParts = Body.Skip(StartPosition + 16).Take(fillingPixelCount * Line * 4).ToArray();

            //bitmapファイルへの格納用に現時点データを末尾から鏡合わせして、ARGB→BGRA→parallelで格納する

            //左右を逆転取得(AlphaChannelがRに格納されているので。。。
            byte[] abgrColors = realExistsDataParts.Reverse().ToArray();
            
            //bitmapファイルとして使用するのは、右左を逆にした上に。横方向が行表現だったものを
            //縦方向に整えて置かないのといけない
            //そのため配列数の合計を先に定義
            int bitmapFilePixelCount = realExistsDataParts.Length / 4;
            // This is the output row stride for real pixels only. bgrColors is sized from every
            // source pixel including padding, so bytes beyond Line times this stride stay zero.
            int horizontalBGRCount= 3 * realExistsResolutionHorizontal;

            int columnLastIndex = realExistsResolutionHorizontal - 1;
            int rowLastIndex = Line - 1;

            //ピクセルのみbgrにした配列 
            byte[] bgrColors = new byte[bitmapFilePixelCount * 3];


            // The work runs on the thread pool, but Wait blocks the caller until it ends.
            Task.Run(() =>
            {
                //transform行の走査
                int bgrIndex = 0;

                //transform列（行内） の走査
                int transformColIndex = 0;

                try
                {
                    // The reversed array starts with the last source row, with its padding first,
                    // so the read position skips that padding. Each pass then fills output row
                    // rowLastIndex - transformRowIndex with source row transformRowIndex.
                    for (int transformRowIndex = rowLastIndex; 0 <= transformRowIndex; transformRowIndex--)
                    {
                        // 1行の加算
                        transformColIndex += alignmentPaddingColorLength;

                        // Columns are written right to left while the reversed row also runs right
                        // to left, so pixels keep their source order.
                        for (int transformColIndexByLine = columnLastIndex; 0 <= transformColIndexByLine; transformColIndexByLine--)
                        {
                            //bgrColorの行列座標を算出
                            bgrIndex = ((rowLastIndex - transformRowIndex) * horizontalBGRCount) + transformColIndexByLine * 3;
                            // Each reversed group holds source bytes 3,2,1,0, and starting one
                            // byte in copies bytes 2,1,0 and drops byte 3.
                            Buffer.BlockCopy(abgrColors, transformColIndex + 1, bgrColors, bgrIndex, 3);

                            transformColIndex += 4;

                            // The tracing here and below is diagnostic only, and the result does
                            // not depend on it.
                            if (transformColIndexByLine == 0 || transformColIndexByLine == columnLastIndex)
                            {
                                if (transformRowIndex == 0 || transformRowIndex == rowLastIndex)
                                {
                                    System.Diagnostics.Trace.WriteLine("rowIndex:" + transformRowIndex+ " columnIndex:" + transformColIndexByLine +  " color:" + String.Join(",",bgrColors.Skip(bgrIndex).Take(3)));
                                }

                            }

                            if (bgrColors[bgrIndex] == 59 && bgrColors[bgrIndex + 1] == 73 && bgrColors[bgrIndex + 2] == 85) 
                            {
                                System.Diagnostics.Trace.WriteLine("rowIndex:" + transformRowIndex + " columnIndex:" + transformColIndexByLine );

                            }



                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure, such as reading past a short Body, stops the copy and writes only
                    // the message. The array is then returned partly filled.
                    Console.WriteLine(ex.Message);
                }

            }).Wait();

            return bgrColors;
        }

    }
}
