/*
 * Runs UDP discovery. UdpStart binds a broadcast-enabled socket on a local port and starts a
 * background poll loop that raises UdpConnectedEvent for each datagram. UdpCast repeatedly
 * broadcasts a command from that same socket, and UdpStop cancels both loops and closes the
 * socket. UdpStart must run before UdpCast, which reads the socket and token it creates. Both
 * events fire on thread-pool threads, so UI subscribers must marshal to their own thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace BasePlayerSDK
{
    public class FxUdpCast
    {
        private Socket udpSocket = null;
        private CancellationTokenSource cancellationSource = null;

        public delegate void UdpConnected(string ip, int port, byte[] data, int len);
        public delegate void ShowMassage(string msg);
        public event UdpConnected UdpConnectedEvent;
        public event ShowMassage ShowMassageEvent;
        /// <summary>
        /// 启动UDP监听
        /// </summary>
        /// <param name="localPort">本地端口</param>
        public void UdpStart(int localPort)
        {
            try
            {
                // IPAddress.Any binds on every local interface. If the port is already taken, Bind
                // throws and the exception reaches the caller.
                IPEndPoint iPEndPoint = new IPEndPoint(IPAddress.Any, localPort);
                udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                udpSocket.EnableBroadcast = true;
                udpSocket.Bind(iPEndPoint);
                cancellationSource = new CancellationTokenSource();
                // Each loop keeps its own socket and token, so a later UdpStart does not revive it.
                Socket socket = udpSocket;
                CancellationToken token = cancellationSource.Token;
                Task.Factory.StartNew(() =>
                {
                    IPEndPoint device;
                    // A single 1024-byte buffer is reused for every datagram, so a handler that
                    // keeps the bytes must copy the first len of them before returning.
                    byte[] data = new byte[1024];
                    do
                    {
                        // Polls Available every 200 ms instead of blocking, so the loop can notice
                        // cancellation and a socket closed by UdpStop.
                        if (udpSocket != socket || socket.Available < 1)
                        {
                            Thread.Sleep(200);
                            continue;
                        }
                        EndPoint point = new IPEndPoint(IPAddress.Any, 0);//用来保存发送方的ip和端口号
                        int length = socket.ReceiveFrom(data, ref point);//接收数据报
                        // Skips empty datagrams, senders that are not an IPEndPoint, and port 0.
                        if (length > 0 && (device = point as IPEndPoint) != null && device.Port > 0)
                        {
                            UdpConnectedEvent?.Invoke(device.Address.ToString(), device.Port, data, length);
                        }
                    } while (!token.IsCancellationRequested);
                }, token);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 向摄像头发送Udp广播命令
        /// </summary>
        public void UdpCast(int port, byte[] data)
        {
            try
            {
                Socket socket = udpSocket;
                CancellationToken token = cancellationSource.Token;
                Task.Factory.StartNew(() =>
                {
                    IPEndPoint iPEndPoint = new IPEndPoint(IPAddress.Broadcast, port);
                    // Resends the same payload every 6 seconds until UdpStop cancels the token,
                    // raising the waiting message before each send. The first send happens at
                    // once.
                    while (!token.IsCancellationRequested)
                    {
                        ShowMassageEvent?.Invoke("正在等待服务器响应.....");
                        socket.SendTo(data, data.Length, SocketFlags.None, iPEndPoint);
                        Thread.Sleep(6000);
                    }
                }, token);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void UdpStop()
        {
            try
            {
                // Cancelling first lets both loops stop at their next check. The receive loop also
                // sees that udpSocket no longer matches its captured socket, so it sleeps instead
                // of touching the closed socket. Both null checks make a call before UdpStart
                // harmless.
                if (cancellationSource != null)
                {
                    cancellationSource.Cancel();
                }
                if (udpSocket != null)
                {
                    udpSocket.Close();
                    udpSocket.Dispose();
                    udpSocket = null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
