/*
 * Tests PacketCommand's text frames and the pull sockets that carry them. The first test turns a
 * Command into a frame and back and checks that altered frames are refused. The socket tests
 * connect a server to a client or an agent on a free loopback port and send frames one way. They
 * wait with Until until the receive handlers have counted every byte, then read each frame in the
 * order length, head, text. Every test stops its sockets in finally so a failed assertion does not
 * leave the port in use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;
using FxCustomSocket;
using HPSocket;
using Xunit;
using Monitor = FxCustomSocket.AsyncSocketCommand.MonitorCommand;

namespace Tests
{
    public class FxCustomSocketTests
    {
        [Fact]
        public void CommandGoesThroughItsHexFrameAndBadFramesAreRefused()
        {
            // The content holds a CR LF pair, which the round trip drops, while the tab in the
            // second command comes back unchanged.
            var cmd = new Command { Code = Monitor.Login, Content = "用户:张三\r\n密码" };
            string frame = PacketCommand.GetCommandString(cmd);

            // These pin the frame's first six and last eight characters for this command.
            Assert.StartsWith("404100", frame);
            Assert.EndsWith("00000023", frame);
            var back = new Command();
            Assert.True(PacketCommand.CheckCommandText(frame, ref back));
            Assert.Equal(Monitor.Login, back.Code);
            Assert.Equal("用户:张三密码", back.Content);
            Assert.True(PacketCommand.CheckCommandText(PacketCommand.GetCommandString(new Command { Code = Monitor.Login, Content = "a\tb" }), ref back));
            Assert.Equal("a\tb", back.Content);

            // Three changes must each be refused: other first four characters, other last two
            // characters, and two characters removed at index 10.
            Assert.False(PacketCommand.CheckCommandText("5041" + frame.Substring(4), ref back));
            Assert.False(PacketCommand.CheckCommandText(frame.Substring(0, frame.Length - 2) + "24", ref back));
            Assert.False(PacketCommand.CheckCommandText(frame.Remove(10, 2), ref back));
        }

        /// <summary>
        /// Polls every 10 ms and fails the test after 5 seconds; data arrives on socket threads, so
        /// the tests wait for counts this way.
        /// </summary>
        internal static void Until(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
                Thread.Sleep(10);
            }
        }

        static Command Check(string text)
        {
            var cmd = new Command();
            Assert.True(PacketCommand.CheckCommandText(text, ref cmd));
            return cmd;
        }

        /// <summary>
        /// Reads one frame from a connection: its length, then its head, then that many characters
        /// of text. It checks that the head is the parsed code written in decimal.
        /// </summary>
        static Command ServerRead(FxAsyncTcpPullServer server, IntPtr connId)
        {
            int length = 0;
            string head = null, text = null;
            Assert.True(PacketCommand.ServerGetAsyncSocketCommandLength(server, connId, ref length));
            Assert.True(PacketCommand.ServerGetAsyncSocketCommandhead(server, connId, ref head));
            Assert.True(PacketCommand.ServerGetAsyncSocketCommand(server, connId, length, ref text));
            Assert.Equal(length, text.Length);
            Command cmd = Check(text);
            Assert.Equal(cmd.Code.ToString(), head);
            return cmd;
        }

        [Fact]
        public void ServerReadsTheFramesAClientSends()
        {
            ushort port = (ushort)BasePlayerSDKTests.FreePort(SocketType.Stream, ProtocolType.Tcp);
            var server = new FxAsyncTcpPullServer();
            var client = new FxAsyncTcpPullClient();
            IntPtr connId = IntPtr.Zero;
            int received = 0;
            // OnConnect runs before that connection starts receiving, so connId is set by the time
            // any bytes are counted.
            server.OnConnect += id => { connId = id; return HandleResult.Ok; };
            // Interlocked, because the handler runs on the connection's receive thread while the
            // test thread reads the total.
            server.OnReceive += (id, data, length) => { Interlocked.Add(ref received, length); return HandleResult.Ok; };
            try
            {
                Assert.True(server.Start("127.0.0.1", port));
                Assert.True(client.Connect("127.0.0.1", port));
                byte[] first = PacketCommand.GetCommandByte(new Command { Code = Monitor.SubmitAlarm, Content = "报警:前门" });
                byte[] second = PacketCommand.GetCommandByte(new Command { Code = Monitor.KeepLive });
                Assert.True(client.Send(first, first.Length));
                Assert.True(client.Send(second, second.Length));
                // Waiting for both frames' bytes keeps the reads below from seeing a partial
                // frame.
                Until(() => received == first.Length + second.Length);

                byte[] start = new byte[4];
                // While the buffer starts with a proper frame, the four-byte start check returns
                // false; once only the four raw bytes sent below are left, it returns true and
                // hands them back, ending in 4.
                Assert.False(PacketCommand.GetAsyncSocketCommandLength(server, connId, ref start));
                Command cmd = ServerRead(server, connId);
                Assert.Equal(Monitor.SubmitAlarm, cmd.Code);
                Assert.Equal("报警:前门", cmd.Content);
                cmd = ServerRead(server, connId);
                Assert.Equal(Monitor.KeepLive, cmd.Code);
                Assert.Equal(string.Empty, cmd.Content);
                int length = 0;
                // With both frames read, no further length is found.
                Assert.False(PacketCommand.ServerGetAsyncSocketCommandLength(server, connId, ref length));

                Assert.True(client.Send(new byte[] { 0xAD, 0xAC, 0, 4 }, 4));
                Until(() => PacketCommand.GetAsyncSocketCommandLength(server, connId, ref start));
                Assert.Equal(4, start[3]);
            }
            finally
            {
                client.Stop();
                server.Stop();
            }
        }

        [Fact]
        public void AgentAndClientReadTheFramesTheServerSends()
        {
            ushort port = (ushort)BasePlayerSDKTests.FreePort(SocketType.Stream, ProtocolType.Tcp);
            var server = new FxAsyncTcpPullServer();
            var agent = new FxAsyncTcpPullAgent();
            var client = new FxAsyncTcpPullClient();
            var connIds = new List<IntPtr>();
            int agentReceived = 0, clientReceived = 0;
            // Locked because connections are reported on the accept thread. The agent is waited
            // for before the client connects, so connIds[0] is the agent's connection and
            // connIds[1] the client's.
            server.OnConnect += id => { lock (connIds) connIds.Add(id); return HandleResult.Ok; };
            agent.OnReceive += (id, data, length) => { Interlocked.Add(ref agentReceived, length); return HandleResult.Ok; };
            client.OnReceive += (id, data, length) => { Interlocked.Add(ref clientReceived, length); return HandleResult.Ok; };
            try
            {
                Assert.True(server.Start("127.0.0.1", port));
                IntPtr agentConn;
                Assert.True(agent.Connect("127.0.0.1", port, out agentConn));
                Until(() => connIds.Count == 1);
                Assert.True(client.Connect("127.0.0.1", port));
                Until(() => connIds.Count == 2);

                byte[] toAgent = PacketCommand.GetCommandByte(new Command { Code = Monitor.LoginCallBack, Content = "欢迎" });
                byte[] toClient = PacketCommand.GetCommandByte(new Command { Code = Monitor.NeedReStart, Content = "重连" });
                Assert.True(server.Send(connIds[0], toAgent, toAgent.Length));
                Assert.True(server.Send(connIds[1], toClient, toClient.Length));
                Until(() => agentReceived == toAgent.Length && clientReceived == toClient.Length);

                int length = 0;
                string head = null, text = null;
                // The agent is read with the same Server methods as a server, passing its own
                // connection id.
                Assert.True(PacketCommand.ServerGetAsyncSocketCommandLength(agent, agentConn, ref length));
                Assert.True(PacketCommand.ServerGetAsyncSocketCommandhead(agent, agentConn, ref head));
                Assert.True(PacketCommand.ServerGetAsyncSocketCommand(agent, agentConn, length, ref text));
                Assert.Equal(Monitor.LoginCallBack.ToString(), head);
                Assert.Equal("欢迎", Check(text).Content);

                // The client's methods take no id, since the client has one connection.
                Assert.True(PacketCommand.ClientGetAsyncSocketCommandLength(client, ref length));
                Assert.True(PacketCommand.ClientAsyncSocketCommandhead(client, ref head));
                Assert.True(PacketCommand.ClientGetAsyncSocketCommand(client, length, ref text));
                Assert.Equal(Monitor.NeedReStart.ToString(), head);
                Assert.Equal("重连", Check(text).Content);
                // Once the client's only frame has been read, asking for two more characters
                // fails.
                Assert.False(PacketCommand.ClientGetAsyncSocketCommand(client, 2, ref text));
            }
            finally
            {
                agent.Stop();
                client.Stop();
                server.Stop();
            }
        }
    }
}
