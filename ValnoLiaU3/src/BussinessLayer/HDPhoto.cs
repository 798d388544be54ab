/*
 * Converts an image file into compressed tile data and back. Encoding loads the bitmap, packs its
 * pixels as RGB565 (two bytes each), cuts them into horizontal strips and then column tiles, and
 * hands each tile to the HDPhotoAPI encoder. The compressed tiles go either to a .dat file with a
 * text .idx index of byte offsets, or, for a whole image, to one .dat file with a 10-byte binary
 * header. Decoding reads those offsets or that header, decodes every tile into one shared
 * full-image RGB565 buffer, expands it to 32-bit and saves a BMP. Each public method calls the
 * matching init before any tile work and the matching release afterwards in a finally block;
 * threadCount is set before the strip or range workers run and is decremented by each worker.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using Path = System.IO.Path;

namespace ValnoLia.U3.BussinessLayer
{
    public class HDPhoto
    {
        public const int TILEWIDTH = 170;
        public const int TILEHEIGHT = 156;
        public const HDPhotoQuality QUALITY = HDPhotoQuality.Image_Quality_Level1;
        /// <summary>
        /// Appended to the image name by the tiled Encoder. The single-image Encoder appends no
        /// extension.
        /// </summary>
        public const string DATFILEEXT = ".dat";
        public const string IDXFILEEXT = ".idx";
        public const int DECODETHREADCOUNT = 1;
        /// <summary>
        /// Size of the binary header in single-image .dat files. LoadStream puts the only tile's
        /// offset at this value.
        /// </summary>
        public const int HEADERLENGHT = 10;
        /// <summary>
        /// Number of strips or tile ranges still running. Encoder and Decoder set it before calling
        /// the workers, and EncoderThread and DecoderThread decrement it once when they finish or
        /// stop on an error.
        /// </summary>
        private int threadCount = 0;
        private Mutex mutex = new Mutex();

        public HDPhoto()
        {
        }

        #region Encoder

        /// <summary>
        /// Encode Bitmap to Dat/Idx Files
        /// </summary>
        /// <param name="imageFile">Source bitmap file</param>
        /// <param name="destFolder">Destination Dat/Idx Files Folder</param>
        /// <param name="quality">Level 1 - 4</param>
        public int Encoder(string imageFile, int tileWidth, int tileHeight, string destFolder, bool mergerLast, HDPhotoQuality quality)
        {
            // A missing source returns 1. After this, iStep records progress so that the catch can
            // return how far encoding got: 3 while loading and packing pixels, 4 during init, and
            // 5 while tiles are cut and encoded.
            if (!System.IO.File.Exists(imageFile))
                return 1;

            int iStep = 3;
            string imageName = imageFile.Substring(imageFile.LastIndexOf('\\') + 1, imageFile.Length - imageFile.LastIndexOf('\\') - 1);
            imageName = imageName.Substring(0, imageName.LastIndexOf("."));
            // Adds a trailing backslash so the concatenations below form paths: "out" gives
            // "out\map.dat" and "out\map.idx".
            destFolder += destFolder.EndsWith("\\") ? "" : "\\";
            if (!System.IO.Directory.Exists(destFolder))
                System.IO.Directory.CreateDirectory(destFolder);
            string datFile = destFolder + imageName + DATFILEEXT;
            string idxFile = destFolder + imageName + IDXFILEEXT;

            Bitmap bm = null;
            try
            {
                // Only this load maps backslashes to the platform separator. The .dat and .idx
                // paths keep the backslashes built above.
                bm = new Bitmap(imageFile.Replace('\\', Path.DirectorySeparatorChar));
                int bmWidth = bm.Width;
                int bmHeight = bm.Height;
                // GetRgb565 converts any source format to 2 bytes per pixel. Every later offset
                // assumes that pixel size. Rows are addressed with stride.
                byte[] data = GetRgb565(bm);
                int stride = bm.Width * 2;

                threadCount = bm.Height / tileHeight;
                if (threadCount == 0)
                    threadCount = 1;
                else if (!mergerLast && (bm.Height % tileHeight) > 0)
                    threadCount++;

                // The same rule for columns. Width 400 with tileWidth 170 gives 3 tiles (the last
                // 60 wide) without mergerLast, or 2 tiles (the last 230 wide) with it.
                int tileCountPerRow = bm.Width / tileWidth;
                if (tileCountPerRow == 0)
                    tileCountPerRow = 1;
                else if (!mergerLast && bm.Width % tileWidth > 0)
                    tileCountPerRow++;

                int iThreadCount = threadCount;

                iStep++;
                // Passes twice the tile size. A merged edge tile is the tile size plus a remainder
                // smaller than one tile, so no tile cut here exceeds these bounds.
                int iRet = HDPhotoAPI.jxrEncoderInit((uint)(tileWidth * 2), (uint)(tileHeight * 2), (uint)quality);
                // Nonzero results below 4, negatives included, end the encode. Zero and values of
                // 4 or more go on. Because the bitmap is already loaded, the finally block still
                // calls jxrEncoderRelease.
                if (iRet < 4 && iRet != 0)
                {
                    return iRet;
                }

                List<EncoderThreadParamter> lstEncodeValue = new List<EncoderThreadParamter>();
                iStep++;
                for (int iRow = 0; iRow < iThreadCount; iRow++)
                {
                    // Each strip spans the full width. Only the last strip takes every remaining
                    // row, which is how a merged remainder ends up inside it.
                    Rectangle rec = new Rectangle(0, tileHeight * iRow, bm.Width, tileHeight);
                    if (iRow == iThreadCount - 1)
                    {
                        rec.Height = bm.Height - tileHeight * iRow;
                    }
                    List<byte[]> lstTile = new List<byte[]>();
                    // All strips share the same packed pixel array and stride. Each strip gets its
                    // own TileList for its compressed tiles.
                    EncoderThreadParamter evt = new EncoderThreadParamter(bmWidth, bmHeight, data, stride, rec, tileWidth, tileHeight, mergerLast, tileCountPerRow, lstTile);
                    lstEncodeValue.Add(evt);
                    // Runs synchronously on this thread. lstEncodeValue keeps the strips top to
                    // bottom, which is the order EncoderToFile writes them in.
                    EncoderThread(evt);
                }

                // Returns 0 on success, a strip's stored encoder error, or 2 when writing fails.
                return EncoderToFile(bm, tileWidth, tileHeight, quality, datFile, idxFile, lstEncodeValue);
            }
            catch
            {
                return iStep;
            }
            finally
            {
                // Release is tied to the bitmap having been created, so it also runs after the
                // early return above.
                if (bm != null)
                {
                    int iRet = HDPhotoAPI.jxrEncoderRelease();
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Encodes the whole image as one tile into a single headered file. Note that datFile gets
        /// no extension, so "out\map" is written. Missing input and any exception both return 1.
        /// </summary>
        public int Encoder(string imageFile, string destFolder, HDPhotoQuality quality)
        {
            if (!System.IO.File.Exists(imageFile))
                return 1;

            string imageName = imageFile.Substring(imageFile.LastIndexOf('\\') + 1, imageFile.Length - imageFile.LastIndexOf('\\') - 1);
            imageName = imageName.Substring(0, imageName.LastIndexOf("."));
            destFolder += destFolder.EndsWith("\\") ? "" : "\\";
            if (!System.IO.Directory.Exists(destFolder))
                System.IO.Directory.CreateDirectory(destFolder);
            string datFile = destFolder + imageName;
            
            Bitmap bm = null;
            try
            {
                bm = new Bitmap(imageFile.Replace('\\', Path.DirectorySeparatorChar));
                int bmWidth = bm.Width;
                int bmHeight = bm.Height;
                byte[] data = GetRgb565(bm);
                int stride = bm.Width * 2;

                // Init uses the full image size, because the only tile is the whole image.
                int iRet = HDPhotoAPI.jxrEncoderInit((uint)bmWidth, (uint)bmHeight, (uint)quality);
                if (iRet < 4 && iRet != 0)
                {
                    return iRet;
                }

                List<EncoderThreadParamter> lstEncodeValue = new List<EncoderThreadParamter>();
                Rectangle rec = new Rectangle(0, 0, bm.Width, bm.Height);
                List<byte[]> lstTile = new List<byte[]>();
                // The tile is the whole image: tile size equals image size, one tile per row, and
                // mergerLast is true. The single EncoderThread call therefore yields exactly one
                // compressed tile.
                EncoderThreadParamter evt = new EncoderThreadParamter(bmWidth, bmHeight, data, stride, rec, bmWidth, bmHeight, true, 1, lstTile);
                lstEncodeValue.Add(evt);
                EncoderThread(evt);

                return EncoderToFile(bm, bmWidth, bmHeight, quality, datFile, lstEncodeValue);
            }
            catch
            {
                return 1;
            }
            finally
            {
                if (bm != null)
                {
                    int iRet = HDPhotoAPI.jxrEncoderRelease();
                    bm.Dispose();
                    bm = null;
                }
            }
        }

        /// <summary>
        /// Encodes one strip left to right and appends each compressed tile to etp.TileList. If the
        /// native encoder fails, it stores the error, frees both buffers, decrements threadCount
        /// and stops. That leaves TileList shorter than TileCountPerRow, which is why EncoderToFile
        /// checks ErrorCode before reading tiles.
        /// </summary>
        private void EncoderThread(object obj)
        {
            EncoderThreadParamter etp = obj as EncoderThreadParamter;
            if (etp == null)
                throw new Exception("Undefinded parameter!");

            HDPhotoAPI.ImageParam imParam;
            HDPhotoAPI.CodeStream csParam;

            for (int iColumn = 0; iColumn < etp.TileCountPerRow; iColumn++)
            {
                try
                {
                    // x comes from the column index, while y and height come from the strip.
                    Rectangle rec = new Rectangle(iColumn * etp.TileWidth, etp.Rectangle.Top, etp.TileWidth, etp.Rectangle.Height);
                    if (iColumn == etp.TileCountPerRow - 1)
                    {
                        // The last column spans the rest of the width: with width 400 and
                        // tileWidth 170, three tiles put the last at x=340 with width 60, and two
                        // merged tiles put it at x=170 with width 230.
                        rec.Width = etp.Width - etp.TileWidth * iColumn;
                    }

                    byte[] tileData = GetTileDataByBound(etp.Data, rec, etp.Stride);

                    imParam = new HDPhotoAPI.ImageParam();
                    imParam.Width = (uint)rec.Width;
                    imParam.Height = (uint)rec.Height;
                    // The tile is copied into unmanaged memory for the native call. Both exits
                    // below free it together with the code buffer.
                    imParam.ImageBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(tileData.Length);
                    System.Runtime.InteropServices.Marshal.Copy(tileData, 0, imParam.ImageBuffer, tileData.Length);

                    csParam = new HDPhotoAPI.CodeStream();
                    // The output buffer is the uncompressed tile size with a floor of 512 bytes:
                    // 170x156 gives 53040 bytes, and a 10x10 tile (200 bytes) gets 512.
                    csParam.Length = (uint)((rec.Width * rec.Height * 2) < 512 ? 512 : (rec.Width * rec.Height * 2));
                    csParam.CodeBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)csParam.Length);

                    // After this call, the code reads csParam.Length as the number of encoded
                    // bytes to copy out.
                    int iRet = HDPhotoAPI.jxrEncoder(ref imParam, ref csParam);
                    if (iRet != 0)
                    {
                        etp.ErrorCode = iRet;
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(imParam.ImageBuffer);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(csParam.CodeBuffer);
                        threadCount--;
                        return;
                    }

                    byte[] result = new byte[csParam.Length];
                    System.Runtime.InteropServices.Marshal.Copy(csParam.CodeBuffer, result, 0, result.Length);
                    etp.TileList.Add(result);
                    // ErrorCode is reset after every tile that succeeds, so a strip that finishes
                    // reports 0.
                    etp.ErrorCode = 0;

                    System.Runtime.InteropServices.Marshal.FreeHGlobal(imParam.ImageBuffer);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(csParam.CodeBuffer);
                }
                finally
                {
                }
            }

            threadCount--;
        }

        /// <summary>
        /// Copies a rectangle out of the packed image. The parameter named width is the row stride
        /// in bytes. The output is packed rows of bound.Width * 2 bytes.
        /// </summary>
        private byte[] GetTileDataByBound(byte[] bmData, Rectangle bound, int width)
        {
            byte[] data = new byte[bound.Width * bound.Height * 2];
            // Example: with a stride of 800 (400 pixels) and a bound at (340,156) sized 60x156,
            // the start is 156*800 + 340*2 = 125480. Each row then copies 120 bytes and advances
            // 800.
            int sIdx = bound.Top * width + bound.Left * 2;
            int idx = 0;
            int length = bound.Width * 2;
            for (int iRow = 0; iRow < bound.Height; iRow++)
            {
                Array.Copy(bmData, sIdx, data, idx, length);
                sIdx += width;
                idx += length;
            }
            return data;
        }

        /// <summary>
        /// The bitmap's pixels as RGB565, packed rows of Width * 2 bytes. Locked as 32-bit and
        /// packed here, because libgdiplus (Mono) locks no 16-bit format.
        /// </summary>
        private static byte[] GetRgb565(Bitmap bm)
        {
            // At 32 bits per pixel, GDI+ rows have no padding, so Width*Height ints copied from
            // Scan0 cover the image row after row.
            BitmapData bmData = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
            int[] pixels = new int[bm.Width * bm.Height];
            Marshal.Copy(bmData.Scan0, pixels, 0, pixels.Length);
            bm.UnlockBits(bmData);
            byte[] data = new byte[pixels.Length * 2];
            for (int i = 0; i < pixels.Length; i++)
            {
                // Keeps the top 5, 6 and 5 bits of red, green and blue; the masks discard alpha
                // and any sign extension. Example: 0xFF336699 gives red 0x33>>3=6, green
                // 0x66>>2=25 and blue 0x99>>3=19, packed as 0x3333.
                int p = ((pixels[i] >> 8) & 0xF800) | ((pixels[i] >> 5) & 0x07E0) | ((pixels[i] >> 3) & 0x001F);
                // The low byte is stored first. SetRgb565 and the per-tile offsets use the same
                // layout.
                data[i * 2] = (byte)p;
                data[i * 2 + 1] = (byte)(p >> 8);
            }
            return data;
        }

        /// <summary>
        /// Writes packed RGB565 pixels into the bitmap, the reverse of GetRgb565.
        /// </summary>
        private static void SetRgb565(Bitmap bm, byte[] data)
        {
            // data must hold at least Width*Height*2 bytes.
            int[] pixels = new int[bm.Width * bm.Height];
            for (int i = 0; i < pixels.Length; i++)
            {
                int p = data[i * 2] | (data[i * 2 + 1] << 8);
                int r = p >> 11, g = (p >> 5) & 0x3F, b = p & 0x1F;
                // Replicates the top bits into the low bits, so a 5-bit 31 becomes 255 and 0 stays
                // 0. Example: 0x3333 gives r 6→49, g 25→101 and b 19→156, which is 0xFF31659C.
                // Alpha is always opaque.
                pixels[i] = unchecked((int)0xFF000000) | ((r << 3 | r >> 2) << 16) | ((g << 2 | g >> 4) << 8) | (b << 3 | b >> 2);
            }
            BitmapData bmData = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(pixels, 0, bmData.Scan0, pixels.Length);
            bm.UnlockBits(bmData);
        }

        private void WaitForThreads()
        {
            System.Threading.Thread.Sleep(1000);
            while (threadCount > 0)
            {
                System.Threading.Thread.Sleep(500);
            }
        }

        private int EncoderToFile(Bitmap bm, int tileWidth, int tileHeight, HDPhotoQuality quality, string datFile, string idxFile, List<EncoderThreadParamter> data)
        {
            System.IO.FileStream fsDat = null;
            System.IO.StreamWriter swIdx = null;
            try
            {
                fsDat = new System.IO.FileStream(datFile, System.IO.FileMode.Create);
                swIdx = new System.IO.StreamWriter(idxFile, false);

                int index = 0;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                for (int iThread = 0; iThread < data.Count; iThread++)
                {
                    EncoderThreadParamter evp = data[iThread];
                    // The first strip with an error stops the write. The finally block still
                    // closes both files, so a partial .dat is left behind.
                    if (evp.ErrorCode != 0)
                    {
                        return evp.ErrorCode;
                    }
                    for (int i = 0; i < evp.TileCountPerRow; i++)
                    {
                        byte[] tile = evp.TileList[i];
                        fsDat.Write(tile, 0, tile.Length);
                        sb.AppendLine(index.ToString());
                        index += tile.Length;
                    }
                }

                // The header line is written first, then the offsets. Because sb ends with a
                // newline, WriteLine leaves a trailing blank line, which LoadFile skips.
                swIdx.BaseStream.Position = 0;
                // Six comma-terminated fields: the numeric quality, total data bytes, image width,
                // image height, tile width and tile height. For the example above this gives
                // "<quality>,300,400,500,170,156,".
                swIdx.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},", (uint)quality, index, bm.Width, bm.Height, tileWidth, tileHeight));
                swIdx.WriteLine(sb.ToString());

                fsDat.Flush();
                swIdx.Flush();
            }
            catch
            {
                // Any I/O exception returns 2.
                return 2;
            }
            finally
            {
                if (fsDat != null)
                {
                    fsDat.Close();
                    fsDat.Dispose();
                }
                if (swIdx != null)
                {
                    swIdx.Close();
                    swIdx.Dispose();
                }
            }

            return 0;
        }

        /// <summary>
        /// Writes the single-tile file: a 10-byte header followed by the tile bytes. The header
        /// holds the header length, the quality, the width and height as 16-bit values, and the
        /// first tile's length as 32 bits.
        /// </summary>
        private int EncoderToFile(Bitmap bm, int bmWidth, int bmHeight, HDPhotoQuality quality, string datFile, List<EncoderThreadParamter> data)
        {
            System.IO.FileStream fsDat = null;
            try
            {
                fsDat = new System.IO.FileStream(datFile, System.IO.FileMode.Create);
                //header lenght = 10
                int iHdrLenght = HEADERLENGHT;
                byte[] headData = new byte[iHdrLenght];
                headData[0] = (byte)iHdrLenght;
                headData[1] = (byte)quality;
                // Width is cut to ushort, so the header holds sizes up to 65535. BitConverter uses
                // machine byte order, and LoadStream reads these bytes low first: 400 is stored as
                // 0x90 then 0x01.
                byte[] bytValue = BitConverter.GetBytes((ushort)bmWidth);
                headData[2] = bytValue[0];
                headData[3] = bytValue[1];
                bytValue = BitConverter.GetBytes((ushort)bmHeight);
                headData[4] = bytValue[0];
                headData[5] = bytValue[1];
                // If the encoder failed, TileList is empty and this index throws. The catch then
                // returns 2 rather than the stored error code.
                bytValue = BitConverter.GetBytes(data[0].TileList[0].Length);
                headData[6] = bytValue[0];
                headData[7] = bytValue[1];
                headData[8] = bytValue[2];
                headData[9] = bytValue[3];

                fsDat.Write(headData, 0, iHdrLenght);

                for (int iThread = 0; iThread < data.Count; iThread++)
                {
                    EncoderThreadParamter evp = data[iThread];
                    if (evp.ErrorCode != 0)
                    {
                        return evp.ErrorCode;
                    }
                    for (int i = 0; i < evp.TileCountPerRow; i++)
                    {
                        byte[] tile = evp.TileList[i];
                        fsDat.Write(tile, 0, tile.Length);
                    }
                }
                fsDat.Flush();
                return 0;
            }
            catch
            {
                return 2;
            }
            finally
            {
                if (fsDat != null)
                {
                    fsDat.Close();
                    fsDat.Dispose();
                }
            }
        }

        #endregion

        #region Decoder

        /// <summary>
        /// Decoder dat/idx files
        /// </summary>
        /// <param name="datFile">Dat file path</param>
        /// <param name="idxFile">Idx file path</param>
        /// <param name="bmpFile">Output bitmap file</param>
        public int Decoder(string datFile, string idxFile, string bmpFile)
        {
            // A missing .dat returns 1, and LoadFile returns 2 or 3 for a missing or malformed
            // .idx.
            if (!System.IO.File.Exists(datFile))
                return 1;

            IDXFile iFile = new IDXFile();
            int iRet = iFile.LoadFile(idxFile);
            if (iRet != 0)
                return iRet;

            byte[] bDat = null;
            using (System.IO.FileStream fsDat = new System.IO.FileStream(datFile, System.IO.FileMode.Open))
            {
                bDat = new byte[fsDat.Length];
                fsDat.Read(bDat, 0, bDat.Length);
            }

            // This RGB565 buffer for the whole image is shared by every tile range. Each tile
            // writes only its own rectangle.
            byte[] bBmp = new byte[iFile.Width * iFile.Height * 2];

            // Init uses twice the tile size, as the tiled Encoder does.
            iRet = HDPhotoAPI.jxrDecoderInit((uint)(iFile.TileWidth * 2), (uint)(iFile.TileHeight * 2), (uint)iFile.Quality);
            // Nonzero results below 13, negatives included, end the decode. Zero and values of 13
            // or more go on.
            if (iRet < 13 && iRet != 0)
            {
                return iRet;
            }

            List<DecoderThreadParamter> lstBm = new List<DecoderThreadParamter>();
            try
            {
                // The number of ranges is the smaller of DECODETHREADCOUNT and the tile count.
                // LoadFile only succeeds with at least one offset, so this is never zero.
                threadCount = DECODETHREADCOUNT <= iFile.IndexList.Count ? DECODETHREADCOUNT : iFile.IndexList.Count;
                // Tiles are split into equal ranges and the last range takes the remainder: 12
                // tiles over 5 ranges would give 2, 2, 2, 2 and 4.
                int iswich = iFile.IndexList.Count / threadCount;
                for (int iThread = 0, iCount = threadCount; iThread < iCount; iThread++)
                {
                    if (iThread == iCount - 1)
                    {
                        iswich = iFile.IndexList.Count - iThread * iswich;
                    }
                    DecoderThreadParamter bm = new DecoderThreadParamter(iFile, bDat, bBmp, iThread * iswich, iswich);
                    lstBm.Add(bm);
                    // Runs synchronously. Every range shares bDat and bBmp.
                    DecoderThread(bm);
                }

                return DecoderToFile(bmpFile, lstBm);
            }
            finally
            {
                HDPhotoAPI.jxrDecoderRelease();
            }
        }

        /// <summary>
        /// Decodes a single-image file. LoadStream reads the 10-byte header from the same bytes,
        /// and any failure there returns 2.
        /// </summary>
        public int Decoder(string datFile, string bmpFile)
        {
            if (!System.IO.File.Exists(datFile))
                return 1;

            byte[] bDat = null;
            using (System.IO.FileStream fsDat = new System.IO.FileStream(datFile, System.IO.FileMode.Open))
            {
                bDat = new byte[fsDat.Length];
                fsDat.Read(bDat, 0, bDat.Length);
            }

            IDXFile iFile = new IDXFile();
            int iRet = iFile.LoadStream(bDat);
            if (iRet != 0)
                return 2;

            byte[] bBmp = new byte[iFile.Width * iFile.Height * 2];

            // Init uses the full image size, because the only tile is the whole image.
            iRet = HDPhotoAPI.jxrDecoderInit((uint)iFile.TileWidth, (uint)iFile.TileHeight, (uint)iFile.Quality);
            if (iRet < 13 && iRet != 0)
            {
                return iRet;
            }

            List<DecoderThreadParamter> lstBm = new List<DecoderThreadParamter>();
            try
            {
                // One tile starting at the header offset. DecoderThread takes its length as the
                // rest of the file.
                DecoderThreadParamter bm = new DecoderThreadParamter(iFile, bDat, bBmp, 0, 1);
                lstBm.Add(bm);
                DecoderThread(bm);

                return DecoderToFile(bmpFile, lstBm);
            }
            finally
            {
                HDPhotoAPI.jxrDecoderRelease();
            }
        }

        /// <summary>
        /// Decodes a headerless code stream of a known size. The index is built by hand as one
        /// Level1 tile of width x height that starts at byte 0 and runs to the end of the file.
        /// </summary>
        public int Decoder(string datFile, string bmpFile, int width, int height)
        {
            if (!System.IO.File.Exists(datFile))
                return 1;

            byte[] bDat = null;
            using (System.IO.FileStream fsDat = new System.IO.FileStream(datFile, System.IO.FileMode.Open))
            {
                bDat = new byte[fsDat.Length];
                fsDat.Read(bDat, 0, bDat.Length);
            }

            byte[] bBmp = new byte[width * height * 2];

            int iRet = HDPhotoAPI.jxrDecoderInit((uint)width, (uint)height, (uint)HDPhotoQuality.Image_Quality_Level1);
            if (iRet < 13 && iRet != 0)
            {
                return iRet;
            }

            List<DecoderThreadParamter> lstBm = new List<DecoderThreadParamter>();
            IDXFile iFile = new IDXFile();
            iFile.Quality = HDPhotoQuality.Image_Quality_Level1;
            iFile.Width = width;
            iFile.Height = height;
            iFile.Lenght = bDat.Length;
            iFile.TileWidth = width;
            iFile.TileHeight = height;
            iFile.TilePerRow = 1;
            iFile.TilePerColumn = 1;
            iFile.IndexList.Add(0);
            try
            {
                DecoderThreadParamter bm = new DecoderThreadParamter(iFile, bDat, bBmp, 0, 1);
                lstBm.Add(bm);
                DecoderThread(bm);

                return DecoderToFile(bmpFile, lstBm);
            }
            finally
            {
                HDPhotoAPI.jxrDecoderRelease();
            }
        }

        /// <summary>
        /// Decodes tiles Index through Index+Count-1. Each tile's pixel position and size come from
        /// its number and the grid in IDXFile, and its decoded rows are copied into the shared
        /// image buffer. On a native error it stores the code, frees both buffers, decrements
        /// threadCount and stops.
        /// </summary>
        private void DecoderThread(object obj)
        {
            DecoderThreadParamter dtp = obj as DecoderThreadParamter;
            if (dtp == null)
                throw new Exception("Undefinded parameter!");

            for (int i = dtp.Index; i < dtp.Index + dtp.Count; i++)
            {
                try
                {
                    // Example with a 400x500 image, 170x156 tiles and a 3x4 grid: tile 5 is at
                    // y=156, x=340, and is 400-2*170=60 wide because (5+1)%3 is 0. It is 156 high
                    // because 5 is below 3*3=9. Tile 10 is at y=468, x=170, and is 500-3*156=32
                    // high.
                    int iRow = (i / dtp.IDXFile.TilePerRow) * dtp.IDXFile.TileHeight;
                    int iColumn = (i % dtp.IDXFile.TilePerRow) * dtp.IDXFile.TileWidth;
                    int iBmWidth = (i + 1) % dtp.IDXFile.TilePerRow == 0 ? (dtp.IDXFile.Width - (dtp.IDXFile.TilePerRow - 1) * dtp.IDXFile.TileWidth) : dtp.IDXFile.TileWidth;
                    int iBmHeight = i >= (dtp.IDXFile.TilePerRow * (dtp.IDXFile.TilePerColumn - 1)) ?
                        dtp.IDXFile.Height - (dtp.IDXFile.TilePerColumn - 1) * dtp.IDXFile.TileHeight : dtp.IDXFile.TileHeight;
                    byte[] iBBuffer = new byte[iBmWidth * iBmHeight * 2];
                    IntPtr iOut = System.Runtime.InteropServices.Marshal.AllocHGlobal(iBBuffer.Length);
                    // A tile's compressed length is the gap to the next offset, and the last tile
                    // runs to the end of the data. Offsets 0, 100 and 180 in a 300-byte file give
                    // lengths 100, 80 and 120.
                    int iIStart = dtp.IDXFile.IndexList[i];
                    int iILenght = i == dtp.IDXFile.IndexList.Count - 1 ? dtp.Data.Length - iIStart : dtp.IDXFile.IndexList[i + 1] - iIStart;
                    IntPtr iIn = System.Runtime.InteropServices.Marshal.AllocHGlobal(iILenght);
                    System.Runtime.InteropServices.Marshal.Copy(dtp.Data, iIStart, iIn, iILenght);

                    HDPhotoAPI.CodeStream codeInfo = new HDPhotoAPI.CodeStream();
                    codeInfo.Width = (uint)iBmWidth;
                    codeInfo.Height = (uint)iBmHeight;
                    codeInfo.Length = (uint)iILenght;
                    codeInfo.CodeBuffer = iIn;

                    int iRet = HDPhotoAPI.jxrDecoder(ref codeInfo, iOut);
                    // Nonzero results below 30, negatives included, count as failure. Zero and
                    // values of 30 or more count as success.
                    if (iRet < 30 && iRet != 0)
                    {
                        dtp.ErrorCode = iRet;
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(iOut);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(iIn);
                        threadCount--;
                        return;
                    }

                    System.Runtime.InteropServices.Marshal.Copy(iOut, iBBuffer, 0, iBBuffer.Length);
                    for (int j = 0; j < iBmHeight; j++)
                    {
                        // Row j lands at ((y+j)*Width + x)*2. For tile 5 above, row 0 goes to
                        // (156*400+340)*2 = 125480, the same offset the encoder read it from.
                        Array.Copy(iBBuffer, j * iBmWidth * 2, dtp.BitmapData, ((j + iRow) * dtp.IDXFile.Width + iColumn) * 2, iBmWidth * 2);
                    }
                    dtp.ErrorCode = 0;

                    System.Runtime.InteropServices.Marshal.FreeHGlobal(iOut);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(iIn);
                }
                finally
                {
                }
            }
            threadCount--;
        }

        /// <summary>
        /// Returns 4 for an empty list or the first stored error. Otherwise it expands the shared
        /// RGB565 buffer into a new bitmap and saves it in BMP format whatever the file's
        /// extension. The existing output file is deleted before errors are checked.
        /// </summary>
        private int DecoderToFile(string bmpFile, List<DecoderThreadParamter> data)
        {
            if (data.Count == 0)
                return 4;

            if (System.IO.File.Exists(bmpFile))
            {
                System.IO.File.Delete(bmpFile);
            }

            foreach (DecoderThreadParamter d in data)
            {
                int iRet = d.ErrorCode;
                if (iRet != 0)
                {
                    return iRet;
                }
            }

            Bitmap bmp = new Bitmap(data[0].IDXFile.Width, data[0].IDXFile.Height);
            try
            {
                // Every range points at the same buffer, so the first entry holds the whole image.
                SetRgb565(bmp, data[0].BitmapData);
                bmp.Save(bmpFile.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
            }
            finally
            {
                if (bmp != null)
                    bmp.Dispose();
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Carries one strip into EncoderThread and its results back out. Width and Height are for
        /// the full image, Data and Stride describe the shared packed pixels, and Rectangle is the
        /// strip. TileList receives the compressed tiles in column order, and ErrorCode holds 0 or
        /// the encoder's error.
        /// </summary>
        class EncoderThreadParamter
        {
            public int Width;
            public int Height;
            public byte[] Data;
            public int Stride;
            public Rectangle Rectangle;
            public int TileWidth;
            public int TileHeight;
            public bool MergerLast;
            public int TileCountPerRow;
            public List<byte[]> TileList;

            public int ErrorCode;

            public EncoderThreadParamter(int bmWidth, int bmHeight, byte[] data, int stride,
                Rectangle rec, int tileWidth, int tileHeight, bool mergerLast, int tileCountPerRow, List<byte[]> tileList)
            {
                Width = bmWidth;
                Height = bmHeight;
                Data = data;
                Stride = stride;
                Rectangle = rec;
                TileWidth = tileWidth;
                TileHeight = tileHeight;
                MergerLast = mergerLast;
                TileCountPerRow = tileCountPerRow;
                TileList = tileList;
                ErrorCode = 0;
            }
        }

        /// <summary>
        /// Carries one tile range into DecoderThread. Data is the whole .dat content, BitmapData is
        /// the shared output buffer, and Index and Count select the tiles.
        /// </summary>
        class DecoderThreadParamter
        {
            public IDXFile IDXFile;
            public byte[] Data;
            public byte[] BitmapData;
            public int Index;
            public int Count;
            public int ErrorCode;

            public DecoderThreadParamter(IDXFile idx, byte[] dat, byte[] bmd, int index, int count)
            {
                this.IDXFile = idx;
                Data = dat;
                BitmapData = bmd;
                Index = index;
                Count = count;
                ErrorCode = 0;
            }
        }

        /// <summary>
        /// Describes the tile layout: image and tile sizes, the grid, and each tile's starting byte
        /// in the .dat data. It is filled from the text index, the binary header or by hand.
        /// </summary>
        class IDXFile
        {
            public HDPhotoQuality Quality;
            public int Lenght;
            public int Width;
            public int Height;
            public int TileWidth;
            public int TileHeight;
            public int TilePerRow;
            public int TilePerColumn;
            public List<int> IndexList = new List<int>();

            public IDXFile()
            {
            }

            /// <summary>
            /// The first non-blank line holds the six header fields, and each later non-blank line
            /// holds one offset. A missing file returns 2, and any parse error or a grid that does
            /// not match the offset count returns 3.
            /// </summary>
            public int LoadFile(string idxFile)
            {
                if (!System.IO.File.Exists(idxFile))
                    return 2;

                bool b = true;
                using (System.IO.StreamReader sr = new System.IO.StreamReader(idxFile))
                {
                    while (!sr.EndOfStream)
                    {
                        string str = sr.ReadLine();
                        if (str.Trim() == "")
                            continue;

                        try
                        {
                            if (b)
                            {
                                string[] strs = str.Split(',');
                                Quality = (HDPhotoQuality)int.Parse(strs[0].Trim());
                                Lenght = int.Parse(strs[1].Trim());
                                Width = int.Parse(strs[2].Trim());
                                Height = int.Parse(strs[3].Trim());
                                TileWidth = int.Parse(strs[4].Trim());
                                TileHeight = int.Parse(strs[5].Trim());
                                b = false;
                                continue;
                            }
                        
                            IndexList.Add(int.Parse(str.Trim()));
                        }
                        catch
                        {
                            return 3;
                        }
                    }

                    // Starts from floor counts, with at least 1 in each direction, which fits
                    // merged edges.
                    TilePerRow = Width / TileWidth;
                    TilePerRow += TilePerRow == 0 ? 1 : 0;
                    TilePerColumn = Height / TileHeight;
                    TilePerColumn += TilePerColumn == 0 ? 1 : 0;

                    // If the floor grid does not match the offsets, it tries rounding up for
                    // separate edge tiles. For 400x500 with 170x156, the floor grid is 2x3=6 and
                    // the rounded grid is 3x4=12, so the offset count selects the layout.
                    if (TilePerColumn * TilePerRow != IndexList.Count)
                    {
                        TilePerRow += Width % TileWidth > 0 ? 1 : 0;
                        TilePerColumn += Height % TileHeight > 0 ? 1 : 0;
                        if (TilePerColumn * TilePerRow != IndexList.Count)
                        {
                            return 3;
                        }
                    }
                }

                return 0;
            }

            /// <summary>
            /// Reads the header bytes low first, so bytes 0x90 and 0x01 give a width of 400. Tile
            /// size equals image size, forming a 1x1 grid. Byte 0 is not read; the only tile's
            /// offset is fixed at HEADERLENGHT. An array shorter than 10 bytes throws, and the
            /// catch returns 2.
            /// </summary>
            public int LoadStream(byte[] header)
            {
                try
                {
                    Quality = (HDPhotoQuality)header[1];
                    Width = header[3] * 256 + header[2];
                    Height = header[5] * 256 + header[4];
                    Lenght = ((header[9] * 256 + header[8]) * 256 + header[7]) * 256 + header[6];
                    TileWidth = Width;
                    TileHeight = Height;
                    TilePerRow = 1;
                    TilePerColumn = 1;
                    IndexList.Add(HEADERLENGHT);

                    return 0;
                }
                catch
                {
                    return 2;
                }
            }
        }
    }
}
