/*
 * Tests two BasePlayerSDK helpers. FxJsonHelper carries a ShowVideoInfo with Chinese text and a
 * channel list to JSON and back. FxUdpCast sends a request to a local UDP socket that plays a
 * device, reports its answer, and restarts cleanly after a stop. FreePort also serves
 * FxCustomSocketTests.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using BasePlayerSDK;
using Xunit;

namespace Tests
{
    public class BasePlayerSDKTests
    {
        [Fact]
        public void JsonHelperCarriesShowVideoInfoThroughAndBack()
        {
            var video = new ShowVideoInfo
            {
                DeviceSn = "D12345",
                Password = "ABCDEF",
                ChannelNo = 2,
                DeviceName = "大门",
                PlayTime = 30,
                CameraNosAndName = new List<PassageWayInfo>
                {
                    new PassageWayInfo { No = "1", Name = "前门", Stat = 1 },
                    new PassageWayInfo { No = "2", Name = "后门", Stat = 3 },
                }
            };

            string json = FxJsonHelper.ObjectToJson<ShowVideoInfo>(video, Encoding.UTF8);
            var back = FxJsonHelper.JsonToObject<ShowVideoInfo>(json, Encoding.UTF8);

            Assert.Contains("\"DeviceSn\":\"D12345\"", json);
            Assert.Equal("大门", back.DeviceName);
            Assert.Equal(2, back.ChannelNo);
            Assert.Equal(30, back.PlayTime);
            // Each channel is flattened to No:Name:Stat so one comparison checks order and all
            // three fields.
            Assert.Equal(new[] { "1:前门:1", "2:后门:3" },
                back.CameraNosAndName.ConvertAll(p => p.No + ":" + p.Name + ":" + p.Stat));
            // Cut-off JSON must throw SerializationException or a type derived from it.
            Assert.ThrowsAny<SerializationException>(() => FxJsonHelper.JsonToObject<ShowVideoInfo>("{\"DeviceSn\":", Encoding.UTF8));
        }

        /// <summary>
        /// Binding to port 0 lets the system choose a port; the socket closes on return, so the
        /// port is free but not reserved.
        /// </summary>
        internal static int FreePort(SocketType type, ProtocolType protocol)
        {
            using (var s = new Socket(AddressFamily.InterNetwork, type, protocol))
            {
                s.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)s.LocalEndPoint).Port;
            }
        }

        [Fact]
        public void UdpCastFindsADeviceThatAnswers()
        {
            int localPort = FreePort(SocketType.Dgram, ProtocolType.Udp);
            int devicePort = FreePort(SocketType.Dgram, ProtocolType.Udp);
            byte[] request = Encoding.ASCII.GetBytes("WHO-IS-THERE");
            byte[] answer = Encoding.ASCII.GetBytes("CAMERA-1");

            using (var device = new UdpClient(new IPEndPoint(IPAddress.Any, devicePort)))
            {
                // A Receive with nothing to read throws SocketException after 5 seconds instead of
                // blocking, which the check after the restart relies on.
                device.Client.ReceiveTimeout = 5000;
                var found = new ManualResetEventSlim();
                string ip = null; int port = 0; string data = null; int len = 0;
                string shown = null;
                var cast = new FxUdpCast();
                cast.UdpConnectedEvent += (i, p, d, l) => { ip = i; port = p; data = Encoding.ASCII.GetString(d, 0, l); len = l; found.Set(); };
                cast.ShowMassageEvent += m => shown = m;

                cast.UdpStart(localPort);
                cast.UdpCast(devicePort, request);
                IPEndPoint sender = null;
                Assert.Equal(request, device.Receive(ref sender));
                // The request came from localPort, so the cast sends from the socket UdpStart
                // bound, and the answer goes back to that socket.
                Assert.Equal(localPort, sender.Port);
                device.Send(answer, answer.Length, sender);

                // The answer event arrives on another thread; the wait gives it 5 seconds before
                // the captured fields are read.
                Assert.True(found.Wait(5000));
                cast.UdpStop();
                Assert.Equal("127.0.0.1", ip);
                Assert.Equal(devicePort, port);
                Assert.Equal("CAMERA-1", data);
                Assert.Equal(answer.Length, len);
                Assert.Equal("正在等待服务器响应.....", shown);

                // Started again after a stop, only the new broadcast runs: the old one, asleep
                // until six seconds after its send, must not wake up on the new socket.
                Thread.Sleep(2500);
                cast.UdpStart(localPort);
                cast.UdpCast(devicePort, request);
                Assert.Equal(request, device.Receive(ref sender));
                // The 2.5-second sleep plus this 5-second timeout spans more than six seconds
                // after the first send, so a second request reaching the device in that window
                // would fail this check.
                Assert.Throws<SocketException>(() => device.Receive(ref sender));
                cast.UdpStop();
            }
            // Both loops are stopped and the socket is closed, so the local port is free again.
            using (new UdpClient(new IPEndPoint(IPAddress.Any, localPort))) { }
        }
    }
}
