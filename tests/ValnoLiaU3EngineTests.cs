/*
 * Runs both IEngine implementations through one shared scenario, GetSaveAndFiles, which reads,
 * saves and deletes records and files, then checks what each engine adds. LocalEngine also writes
 * a version text and a u3 database file; WebEngine talks to a server started with PagerStandIn.Run
 * and turns an unreachable host into exceptions and failure codes. HDPhoto is checked by encoding
 * a generated bitmap and decoding it back, and USBDetect by feeding it device change messages.
 * LocalData copies the built Data folder beside Application.StartupPath for LocalEngine and
 * removes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValnoLia.U3.BussinessLayer;
using ValnoLia.U3.CommraldafenLayer;
using ValnoLia.U3.SQLite;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001's data engines (local database, web back end stand-in stubs/web/web.py), HDPhoto over
    /// the JPEG XR stand-in, USBDetect.
    /// </summary>
    public class ValnoLiaU3EngineTests
    {
        /// <summary>
        /// Must match the --port passed to PagerStandIn.Run in the web test.
        /// </summary>
        private const string WebAddress = "127.0.0.1:32771";
        /// <summary>
        /// 600 bytes counting 0 to 255 and wrapping, so index 300 holds 44.
        /// </summary>
        private static readonly byte[] Bytes = Enumerable.Range(0, 600).Select(i => (byte)i).ToArray();

        /// <summary>
        /// LocalEngine's Data\ lies beside the program (Application.StartupPath), which under the
        /// test runner is the runner's folder: the built bin/Data is put there for the test.
        /// </summary>
        private sealed class LocalData : IDisposable
        {
            private readonly string target = Path.Combine(Application.StartupPath, "Data");

            public LocalData()
            {
                string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
                foreach (string file in Directory.GetFiles(source, "*.db", SearchOption.AllDirectories))
                {
                    // Keeps each file's place under Data: the part of its path after the source
                    // folder is appended to the target, so source\sub\x.db becomes
                    // target\sub\x.db.
                    string copy = target + file.Substring(source.Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy, true);
                }
            }

            public void Dispose()
            {
                Directory.Delete(target, true);
            }
        }

        /// <summary>
        /// The four calls, the same for both engines: records of a data type (count, condition,
        /// order), added, changed and deleted rows, the next id, and a file saved, read and deleted.
        /// </summary>
        private static void GetSaveAndFiles(IEngine engine, TempFolder dir)
        {
            // A count of 0 returns no rows but the full column set, which the rows added below
            // fill in order: id, Field1 to Field9, then the active flag.
            DataTable cars = engine.GetData(DataType.MissingCar, 0, "", "")[0];
            Assert.Equal(new object[] { 0, "tabmissingcardetail", "Field9" }, new object[] { cars.Rows.Count, cars.TableName, cars.Columns[9].ColumnName });
            foreach (int active in new[] { 1, 0, 1, 1 })
            {
                // Each row gets id -1, Field1 "car0" to "car3" in turn, eight empty fields and its
                // active flag.
                cars.Rows.Add(-1, "car" + cars.Rows.Count, "", "", "", "", "", "", "", "", active);
            }
            Assert.Equal(0, engine.SaveData(new List<DataTable> { cars }));
            // Count 2 with a condition and an order: of the active rows car0, car2 and car3, the
            // two highest ids come first, car3 then car2.
            List<DataTable> active2 = engine.GetData(DataType.MissingCar, 2, "Active = 1", "id DESC");
            Assert.Equal(new[] { "car3", "car2" }, active2[0].Rows.Cast<DataRow>().Select(r => r["Field1"].ToString()));

            DataTable all = engine.GetData(DataType.MissingCar, -1, "", "id")[0];
            all.Rows[0]["Field2"] = "found";
            all.Rows[1].Delete();
            Assert.Equal(0, engine.SaveData(new List<DataTable> { all }));
            all = engine.GetData(DataType.MissingCar, -1, "", "id")[0];
            // car1 is gone and the change to car0 was kept.
            Assert.Equal(new[] { "car0:found", "car2:", "car3:" }, all.Rows.Cast<DataRow>().Select(r => r["Field1"] + ":" + r["Field2"]));
            // For DataType.ID the table name goes in the condition argument, and after the four
            // added rows the answer is 5.
            Assert.Equal("5", engine.GetData(DataType.ID, -1, "tabmissingcardetail", "")[0].Rows[0]["id"].ToString());
            Assert.Equal(new[] { "tabmaparea", "tabmap", "tabmapgrid" }, engine.GetData(DataType.Map, -1, "", "").Select(t => t.TableName));

            // a file name is sent as a form field, so its plus sign has to come through
            File.WriteAllBytes(dir.File("photo+1.dat"), Bytes);
            // SaveFile with a local path stores the file under its own name; GetFile by that name
            // writes it to the given path, checked byte for byte.
            Assert.Equal(0, engine.SaveFile(DataType.MissingCar, ArchiveType.None, dir.Path + "\\photo+1.dat"));
            Assert.Equal(0, engine.GetFile(DataType.MissingCar, ArchiveType.None, "photo+1.dat", dir.File("copy.dat")));
            Assert.Equal(Bytes, File.ReadAllBytes(dir.File("copy.dat")));
            // A name led by "-" deletes the stored file, after which GetFile returns 1; a local
            // path that does not exist also gives 1.
            Assert.Equal(0, engine.SaveFile(DataType.MissingCar, ArchiveType.None, "-photo+1.dat"));
            Assert.Equal(1, engine.GetFile(DataType.MissingCar, ArchiveType.None, "photo+1.dat", dir.File("gone.dat")));
            Assert.Equal(1, engine.SaveFile(DataType.MissingCar, ArchiveType.None, dir.Path + "\\missing.dat"));
        }

        [Fact]
        public void LocalEngine_GetsAndSavesRecordsAndFiles_AndMakesTheVersionAndU3DatabaseFiles()
        {
            // LocalData is the outer block, so the Data copy stays until everything else,
            // TempFolder included, is disposed.
            using (new LocalData())
            using (TempFolder dir = new TempFolder())
            {
                IEngine engine = EngineProcessor.GetEngine(EngineType.Local, "");
                Assert.IsType<LocalEngine>(engine);
                GetSaveAndFiles(engine, dir);

                DataTable version = new DataTable("tabradiodbsearchversion");
                version.Columns.AddRange(new[] { "DatabaseType", "Version", "SynTime", "SynType" }.Select(c => new DataColumn(c)).ToArray());
                // Four columns are given, but only Version, SynTime and SynType appear in the text
                // file below.
                version.Rows.Add("1", "1.2", "20150430", "all");
                Assert.Equal(0, engine.SaveData(new List<DataTable> { version }));
                // GetFile with the name "0" writes the saved version row as one Name:value line
                // per field.
                Assert.Equal(0, engine.GetFile(DataType.MissingCar, ArchiveType.None, "0", dir.Path + "\\version.txt"));
                Assert.Equal(new[] { "Version:1.2", "SynTime:20150430", "SynType:all" }, File.ReadAllLines(dir.File("version.txt")));
                Assert.Equal(1, engine.GetFile(DataType.Suspect, ArchiveType.None, "0", dir.Path + "\\none.txt"));

                // The name "1" writes a database file that SQLiteDataBase can open; its
                // tabMissingCarDetail holds the three cars left by GetSaveAndFiles, each with lock
                // 1.
                Assert.Equal(0, engine.GetFile(DataType.MissingCar, ArchiveType.None, "1", dir.Path + "\\u3.db"));
                using (SQLiteDataBase u3 = new SQLiteDataBase(dir.File("u3.db")))
                {
                    DataTable cars = u3.GetTableByName("tabMissingCarDetail");
                    Assert.Equal(new[] { "car0:1", "car2:1", "car3:1" }, cars.Rows.Cast<DataRow>().Select(r => r["Field1"] + ":" + r["lock"]));
                }
            }
        }

        [Fact]
        public void WebEngine_GetsAndSavesRecordsAndFilesThroughTheStandIn_AndNoServerGivesTheFailureResults()
        {
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "ValnoLiaU3", "Data", "Data_G4A_20150430.sql");
            using (TempFolder dir = new TempFolder())
            {
                using (PagerStandIn.Run("web", string.Format("\"{0}\" \"{1}\" --port 32771", dir.File("server"), schema)))
                {
                    IEngine engine = EngineProcessor.InitializeDefaultEngine(EngineType.Web, WebAddress);
                    Assert.IsType<WebEngine>(engine);
                    // InitializeDefaultEngine stores the engine as DefaultEngine, and GetEngine
                    // with the same type and address returns that same object.
                    Assert.Same(engine, EngineProcessor.DefaultEngine);
                    Assert.Same(engine, EngineProcessor.GetEngine(EngineType.Web, WebAddress));
                    GetSaveAndFiles(engine, dir);
                    // An unknown table for DataType.ID comes back as an exception whose message
                    // contains "can't find".
                    Assert.Contains("can't find", Assert.Throws<Exception>(() => engine.GetData(DataType.ID, -1, "tabnothing", "")).Message);
                    // the program's settings stay readable after the HTTP client ran (Mono)
                    Assert.Equal("127.0.0.1", ConfigurationManager.AppSettings["DeviceIP"]);
                }

                // Nothing is expected to answer on port 1, so each call below meets a failed
                // connection.
                IEngine none = new WebEngine("127.0.0.1:1");
                Assert.Contains("Failure to connect", Assert.Throws<Exception>(() => none.GetData(DataType.Suspect, 1, "", "")).Message);
                DataTable table = new DataTable("tabsuspectdetail");
                table.Columns.Add("id");
                table.Rows.Add("1");
                // The failure results differ per call: SaveData gives -2, a delete through
                // SaveFile gives 3 and GetFile gives 1, while GetData throws.
                Assert.Equal(new[] { -2, 3, 1 }, new[] { none.SaveData(new List<DataTable> { table }),
                    none.SaveFile(DataType.Suspect, ArchiveType.None, "-photo.dat"),
                    none.GetFile(DataType.Suspect, ArchiveType.None, "photo.dat", dir.File("none.dat")) });
            }
        }

        [Fact]
        public void HDPhoto_EncodesTilesAndOneFile_AndDecodesThemToTheSameImage()
        {
            using (TempFolder dir = new TempFolder())
            {
                using (Bitmap image = new Bitmap(400, 330))
                {
                    // Red follows x, green follows y and blue is x XOR y, so x = 200, y = 165
                    // gives 127, 127 and 109, and a misplaced tile shows in the comparison.
                    for (int y = 0; y < image.Height; y++)
                        for (int x = 0; x < image.Width; x++)
                            image.SetPixel(x, y, Color.FromArgb(x * 255 / 400, y * 255 / 330, (x ^ y) & 0xFF));
                    image.Save(dir.File("photo.bmp"), ImageFormat.Bmp);
                }
                HDPhoto codec = new HDPhoto();
                // The tiled encoder writes photo.dat and photo.idx into tiles; the index has 10
                // non-blank lines for this 400 × 330 image.
                Assert.Equal(0, codec.Encoder(dir.Path + "\\photo.bmp", HDPhoto.TILEWIDTH, HDPhoto.TILEHEIGHT, dir.Path + "\\tiles", false, HDPhoto.QUALITY));
                Assert.Equal(10, File.ReadAllLines(dir.File("tiles/photo.idx")).Count(l => l.Trim() != ""));
                Assert.Equal(0, codec.Decoder(dir.File("tiles/photo.dat"), dir.File("tiles/photo.idx"), dir.Path + "\\tiles.bmp"));
                // This overload writes the single file one/photo, which the two-argument Decoder
                // reads; a missing source bitmap makes Encoder return 1.
                Assert.Equal(0, codec.Encoder(dir.Path + "\\photo.bmp", dir.Path + "\\one", HDPhoto.QUALITY));
                Assert.Equal(0, codec.Decoder(dir.File("one/photo"), dir.Path + "\\one.bmp"));
                Assert.Equal(1, codec.Encoder(dir.Path + "\\none.bmp", dir.Path + "\\one", HDPhoto.QUALITY));

                using (Bitmap source = new Bitmap(dir.File("photo.bmp")))
                    foreach (string decoded in new[] { "tiles.bmp", "one.bmp" })
                        using (Bitmap image = new Bitmap(dir.File(decoded)))
                        {
                            Assert.Equal(source.Size, image.Size);
                            // level 1 is lossless: the pixels as RGB565
                            for (int y = 0; y < image.Height; y += 7)
                                for (int x = 0; x < image.Width; x += 3)
                                {
                                    Color a = source.GetPixel(x, y), b = image.GetPixel(x, y);
                                    // Shifting keeps the top 5, 6 and 5 bits of red, green and
                                    // blue, so red values 200 and 207 both give 25 and count as
                                    // equal.
                                    Assert.Equal(new[] { a.R >> 3, a.G >> 2, a.B >> 3 }, new[] { b.R >> 3, b.G >> 2, b.B >> 3 });
                                }
                        }
            }
        }

        [Fact]
        public void USBDetect_ADeviceChangeMessageStartsTheRescan_AndArrivalAndRemovalAreFollowed()
        {
            using (Form form = new Form())
            {
                USBDetect.RegisterUSBDeviceDetect(form.Handle);
                USBDetect detect = new USBDetect(form);
                USBDetect.ChangedStatus = ChangedStatus.None;
                // DBT_DEVNODES_CHANGED: the rescan (InstallDriver) runs 3 s later
                detect.DeviceChangeMessage(Message.Create(form.Handle, USBDetect.WM_DEVICECHANGE, (IntPtr)7, IntPtr.Zero));
                Assert.Equal(ChangedStatus.Changed, USBDetect.ChangedStatus);
                // Until waits for the status to fall back to None once the delayed rescan has run.
                PagerStandIn.Until(() => USBDetect.ChangedStatus == ChangedStatus.None);

                DeviceAPI.DEV_BROADCAST_DEVICEINTERFACE device = new DeviceAPI.DEV_BROADCAST_DEVICEINTERFACE();
                // dbcc_size must hold the marshalled size of the structure, and that same size is
                // allocated for the unmanaged copy passed as lParam.
                device.dbcc_size = Marshal.SizeOf(device);
                device.dbcc_devicetype = DeviceAPI.DBT_DEVTYP_DEVICEINTERFACE;
                device.dbcc_name = @"\\?\usb#vid_0001&pid_0001";
                IntPtr lParam = Marshal.AllocHGlobal(device.dbcc_size);
                try
                {
                    Marshal.StructureToPtr(device, lParam, false);
                    // 0x8000 is DBT_DEVICEARRIVAL and 0x8004 is DBT_DEVICEREMOVECOMPLETE; the same
                    // interface record serves both, and removal returns the status to None.
                    detect.DeviceChangeMessage(Message.Create(form.Handle, USBDetect.WM_DEVICECHANGE, (IntPtr)0x8000, lParam));
                    Assert.Equal(ChangedStatus.Arrival, USBDetect.ChangedStatus);
                    detect.DeviceChangeMessage(Message.Create(form.Handle, USBDetect.WM_DEVICECHANGE, (IntPtr)0x8004, lParam));
                    Assert.Equal(ChangedStatus.None, USBDetect.ChangedStatus);
                }
                finally
                {
                    Marshal.FreeHGlobal(lParam);
                    USBDetect.UnRegisterUSBDeviceDetect();
                }
            }
        }
    }
}
