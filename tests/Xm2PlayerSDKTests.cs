/*
 * Feeds XmHelper a device list through XNETSDK_DEVICES, a file of semicolon-separated lines, then
 * checks LAN search results and per-serial lookups with their error codes.
 */
using System;
using System.IO;
using BasePlayerSDK;
using Xm2PlayerSDK;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs XmHelper on the XNetSDK stand-in, whose devices come from the file XNETSDK_DEVICES names.
    /// </summary>
    public class Xm2PlayerSDKTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own helper, its
        /// own library init and, in Dispose, its own uninit.
        /// </summary>
        private readonly XmHelper helper = new XmHelper("uuid", "key", "secret", 1);

        public Xm2PlayerSDKTests()
        {
            string devices = Path.Combine(Path.GetTempPath(), "xm-devices-" + Guid.NewGuid().ToString("N") + ".txt");
            // The second line has no serial, so search leaves it out; XM0002's last field is 0,
            // and the lookup test expects it reported as not online.
            File.WriteAllText(devices,
                "XM0001;admin;123456;127.0.0.21;34567;4;8;1\n" +
                ";admin;;127.0.0.22;34567;1;0;1\n" +
                "XM0002;guest;abc;127.0.0.23;34568;2;0;0\n");
            Environment.SetEnvironmentVariable("XNETSDK_DEVICES", devices);
            Assert.True(helper.XMLibInit());
        }

        public void Dispose()
        {
            Assert.True(helper.XMLibUnInit());
        }

        [Fact]
        public void LanSearchReturnsEveryDeviceWithASerial()
        {
            int errorMsg;
            var found = helper.GetDeviceInfo(null, out errorMsg, 5000);

            Assert.Equal(0, errorMsg);
            Assert.Equal(new[] { "XM0001 12 0 1500007F 34567", "XM0002 2 0 1700007F 34568" },
                found.ConvertAll(d => string.Join(" ", d.NetCommon.SN, d.NetCommon.ChannelNum,
                    d.NetCommon.DeviceType, d.NetCommon.HostIP, d.NetCommon.TCPPort)));
        }

        [Fact]
        public void LookupLogsInAndReadsTheDeviceSystemInfo()
        {
            int errorMsg;
            var found = helper.GetDeviceInfo(new ShowVideoInfo { DeviceSn = "XM0001", Upwd = "123456", ChannelNo = 34567 }, out errorMsg, 5000);

            Assert.Equal(0, errorMsg);
            XmDeviceNode node = Assert.Single(found).NetCommon;
            Assert.Equal(12, node.ChannelNum);
            Assert.Equal("XM0001", node.SN);
            Assert.Equal(34567, node.TCPPort);
        }

        [Fact]
        public void LookupGivesNullAndTheLoginError()
        {
            int errorMsg;
            // A wrong password gives null along with the library's password error code.
            Assert.Null(helper.GetDeviceInfo(new ShowVideoInfo { DeviceSn = "XM0001", Upwd = "wrong" }, out errorMsg, 5000));
            Assert.Equal((int)Error.D_ERR_PASSWORD_NOT_VALID, errorMsg);

            Assert.Null(helper.GetDeviceInfo(new ShowVideoInfo { DeviceSn = "XM0002", User = "guest", Upwd = "abc" }, out errorMsg, 5000));
            Assert.Equal((int)EXNETSDK_ERROR_CODE.EXNETSDK_DEV_NOT_ONLINE, errorMsg);

            // An empty ShowVideoInfo gives -1 rather than a library code.
            Assert.Null(helper.GetDeviceInfo(new ShowVideoInfo(), out errorMsg, 5000));
            Assert.Equal(-1, errorMsg);
        }
    }
}
