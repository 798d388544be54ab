/*
 * Drives the device layer against a pager started by PagerStandIn in a temp folder that
 * PagerFolder seeds with userdata/log.bin. U3DeviceList is checked for arrival with handshake
 * details, for removal and for disconnect; U3Device for reading and deleting files;
 * HighDeviceProtocol for the date, the password check and the goodbye; LowDeviceProtocol for the
 * handshake and a password-guarded read and delete. The two protocol tests open Device before
 * their first call and close it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ValnoLia.U3.BussinessLayer;
using ValnoLia.U3.CommraldafenLayer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device layer against the pager stand-in (stubs/pager/pager.py).
    /// </summary>
    public class ValnoLiaU3Tests
    {
        /// <summary>
        /// 5000 bytes of i × 7 cut to a byte, so index 40 holds 24.
        /// </summary>
        private static readonly byte[] Data = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();

        private static TempFolder PagerFolder()
        {
            TempFolder dir = new TempFolder();
            Directory.CreateDirectory(dir.File("userdata"));
            File.WriteAllBytes(dir.File("userdata/log.bin"), Data);
            return dir;
        }

        private static byte[] Command(byte code, string path)
        {
            // Two fixed bytes, then the code, then the path in UTF-8; below, code 0x01 reads a
            // file and 0x02 deletes it.
            return new byte[] { 0x02, 0x00, code }.Concat(Encoding.UTF8.GetBytes(path)).ToArray();
        }

        [Fact]
        public void U3DeviceList_FindsThePagerWithItsIdentity_DropsItWhenItStops_AndDisconnects()
        {
            List<DeviceChangeEventArgs> changes = new List<DeviceChangeEventArgs>();
            int devicesAtDisconnect = -1;
            U3DeviceList list = U3DeviceList.Instance;
            // A null event argument marks the disconnect, and the device count is captured at that
            // moment.
            DeviceChangeHandler handler = (s, e) =>
            {
                lock (changes) changes.Add(e);
                if (e == null) devicesAtDisconnect = list.Devices.Count;
            };
            list.DeviceChange += handler;
            try
            {
                using (TempFolder dir = PagerFolder())
                {
                    // Watching for net devices starts before the pager exists, so its appearance
                    // arrives as a change event.
                    list.InitializeNetDevices();
                    using (new PagerStandIn(dir.Path, "--serial AG12345678 --model G5-TEST --radio 7654321 --version V1.31:0002:03:4"))
                    {
                        PagerStandIn.Until(() => { lock (changes) return changes.Count > 0; });
                        Assert.Equal(DeviceChangeType.DEVICEARRIVAL, changes[0].DeviceChangeType);
                        HandsShakeInfo info = list.NETDevices[0].DeviceInfo;
                        // Serial and model are compared trimmed; the --version text is split at
                        // its colons into software, internal and database versions, and protocol
                        // version 4 as an integer.
                        Assert.Equal(new object[] { "AG12345678", "G5-TEST", "7654321", "V1.31", "0002", "03", 4 },
                            new object[] { info.SerialNO.Trim(), info.ModelNO.Trim(), info.RadioNo, info.SWVersion, info.InternalVersion, info.U3DBVersion, info.ProtocolVersion });
                    }
                    // Once that pager is disposed, the list empties and the last event is
                    // DEVICEREMOVECOMPLETE.
                    PagerStandIn.Until(() => list.Devices.Count == 0);
                    Assert.Equal(DeviceChangeType.DEVICEREMOVECOMPLETE, changes.Last().DeviceChangeType);

                    using (PagerStandIn pager = new PagerStandIn(dir.Path))
                    {
                        PagerStandIn.Until(() => list.NETDevices.Count == 1);
                        list.DisconnectDevices();
                        // Devices is already empty when the null event is raised.
                        Assert.Equal(0, devicesAtDisconnect);
                        // The pager logs "bye", so DisconnectDevices also sends the goodbye.
                        pager.WaitFor("bye");
                    }
                }
            }
            finally
            {
                // The list is a shared instance, so the handler is removed even when an assertion
                // fails.
                list.DeviceChange -= handler;
            }
        }

        [Fact]
        public void U3Device_ReadsAndDeletesPagerFiles_AndAMissingFileGivesNull()
        {
            using (TempFolder dir = PagerFolder())
            using (new PagerStandIn(dir.Path))
            {
                U3Device device = new U3Device(ProtocolType.HighProtocol);
                Assert.NotNull(device.HandsShake());
                Assert.Equal(Data, device.ReadU3Parameters("/userdata/log.bin"));
                Assert.Null(device.ReadU3Parameters("/userdata/none.bin"));
                // DeleteU3File returns true and the file disappears from the pager's folder; a
                // second delete of the same path returns false.
                Assert.True(device.DeleteU3File("/userdata/log.bin"));
                Assert.False(File.Exists(dir.File("userdata/log.bin")));
                Assert.False(device.DeleteU3File("/userdata/log.bin"));
                device.Close();
            }
        }

        [Fact]
        public void HighDeviceProtocol_SetsDateTime_ChecksThePassword_AndSaysBye()
        {
            using (TempFolder dir = PagerFolder())
            using (PagerStandIn pager = new PagerStandIn(dir.Path, "--password 1234"))
            {
                HighDeviceProtocol protocol = new HighDeviceProtocol(DeviceType.Net, null);
                protocol.Device.Open();
                protocol.UpdateDateTime();
                // Only today's date part of what the pager logged is compared.
                pager.WaitFor("datetime " + DateTime.Now.ToString("yyyyMMdd"));
                // accessPassword returns 0 for a wrong password and 1 for the right one.
                Assert.Equal(0, protocol.accessPassword(Encoding.ASCII.GetBytes("0000")));
                Assert.Equal(1, protocol.accessPassword(Encoding.ASCII.GetBytes("1234")));
                protocol.ByeBye();
                pager.WaitFor("bye");
                protocol.Device.Close();
            }
        }

        [Fact]
        public void LowDeviceProtocol_HandshakesAndReads_AskingForThePassword_AndDeletes()
        {
            using (TempFolder dir = PagerFolder())
            using (new PagerStandIn(dir.Path, "--password 1234"))
            {
                LowDeviceProtocol protocol = new LowDeviceProtocol(DeviceType.Net, null);
                protocol.Device.Open();
                HandsShakeInfo info = protocol.HandsShake();
                Assert.Equal(new[] { 3, 1 }, new[] { info.ProductID, info.ProductType }.Select(v => (int)v));

                string password = "0000";
                int asked = 0;
                // InputPassword is raised when the pager asks for a password; the handler supplies
                // the current value of password and counts each request.
                protocol.InputPassword += (s, e) => { asked++; e.Password = Encoding.ASCII.GetBytes(password); };
                // With "0000" the read fails with a ProtocolException that says how many tries
                // remain.
                ProtocolException wrong = Assert.Throws<ProtocolException>(() => protocol.Read(Command(0x01, "/userdata/log.bin"), 0));
                Assert.Contains("Password Error! You can try 2 times", wrong.Message);
                password = "1234";
                Assert.Equal(Data, protocol.Read(Command(0x01, "/userdata/log.bin"), 0));
                // One request per read: two reads, two requests.
                Assert.Equal(2, asked);

                // Command returns 0 when the delete succeeds and -1 once the file is gone.
                Assert.Equal(0, protocol.Command(Command(0x02, "/userdata/log.bin")));
                Assert.Equal(-1, protocol.Command(Command(0x02, "/userdata/log.bin")));
                protocol.Device.Close();
            }
        }
    }
}
