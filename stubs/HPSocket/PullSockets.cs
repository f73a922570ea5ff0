// Stand-in for the HP-Socket .NET library, which no package registry serves: the three result
// enums and a pull-model TCP server, agent and client on System.Net.Sockets, with only the members
// that FxCustomSocket and its tests call. Every connection has an id and keeps the bytes it received
// until they are fetched: Peek copies them without removing, Fetch copies and removes them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace HPSocket
{
    public enum HandleResult
    {
        Ok,
        Ignore,
        Error
    }

    public enum SocketOperation
    {
        Unknown,
        Accept,
        Connect,
        Send,
        Receive,
        Close
    }

    public enum FetchResult
    {
        Ok,
        /// <summary>
        /// Fewer bytes than asked for have arrived.
        /// </summary>
        LengthTooLong,
        /// <summary>
        /// No connection has that id.
        /// </summary>
        DataNotFound
    }

    /// <summary>
    /// The connections of one pull socket. A subclass learns of a new connection and of arriving data
    /// through OnConnected and OnReceived, which run on the connection's receive thread.
    /// </summary>
    public abstract class TcpPullSocket
    {
        private class Connection
        {
            public Socket Socket;
            public List<byte> Received = new List<byte>();
        }

        private static long lastConnId;
        private readonly ConcurrentDictionary<IntPtr, Connection> connections = new ConcurrentDictionary<IntPtr, Connection>();

        protected virtual void OnConnected(IntPtr connId)
        {
        }

        /// <summary>
        /// data points at the length bytes just received, for this call only; they stay in the
        /// connection's buffer until fetched.
        /// </summary>
        protected virtual void OnReceived(IntPtr connId, IntPtr data, int length)
        {
        }

        protected IntPtr AddConnection(Socket socket)
        {
            IntPtr connId = new IntPtr(Interlocked.Increment(ref lastConnId));
            Connection connection = new Connection { Socket = socket };
            connections[connId] = connection;
            OnConnected(connId);
            new Thread(() => ReceiveLoop(connId, connection)) { IsBackground = true }.Start();
            return connId;
        }

        private void ReceiveLoop(IntPtr connId, Connection connection)
        {
            byte[] buffer = new byte[4096];
            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                int length;
                while ((length = connection.Socket.Receive(buffer)) > 0)
                {
                    lock (connection.Received)
                    {
                        connection.Received.AddRange(new ArraySegment<byte>(buffer, 0, length));
                    }
                    OnReceived(connId, pinned.AddrOfPinnedObject(), length);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                pinned.Free();
                Disconnect(connId);
            }
        }

        public bool Send(IntPtr connId, byte[] bytes, int length)
        {
            Connection connection;
            try
            {
                return connections.TryGetValue(connId, out connection) &&
                    connection.Socket.Send(bytes, length, SocketFlags.None) == length;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public FetchResult Peek(IntPtr connId, IntPtr buffer, int length)
        {
            return Take(connId, buffer, length, false);
        }

        public FetchResult Fetch(IntPtr connId, IntPtr buffer, int length)
        {
            return Take(connId, buffer, length, true);
        }

        private FetchResult Take(IntPtr connId, IntPtr buffer, int length, bool remove)
        {
            Connection connection;
            if (!connections.TryGetValue(connId, out connection))
            {
                return FetchResult.DataNotFound;
            }
            lock (connection.Received)
            {
                if (connection.Received.Count < length)
                {
                    return FetchResult.LengthTooLong;
                }
                Marshal.Copy(connection.Received.GetRange(0, length).ToArray(), 0, buffer, length);
                if (remove)
                {
                    connection.Received.RemoveRange(0, length);
                }
            }
            return FetchResult.Ok;
        }

        protected bool Disconnect(IntPtr connId)
        {
            Connection connection;
            if (!connections.TryRemove(connId, out connection))
            {
                return false;
            }
            connection.Socket.Close();
            return true;
        }

        protected void DisconnectAll()
        {
            foreach (IntPtr connId in connections.Keys)
            {
                Disconnect(connId);
            }
        }

        protected static Socket ConnectSocket(string address, ushort port)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(IPAddress.Parse(address), port);
                return socket;
            }
            catch (SocketException)
            {
                socket.Close();
                return null;
            }
        }
    }

    /// <summary>
    /// Listens on an address and port; every accepted connection gets an id.
    /// </summary>
    public class TcpPullServer : TcpPullSocket
    {
        private TcpListener listener;

        public bool Start(string address, ushort port)
        {
            try
            {
                listener = new TcpListener(IPAddress.Parse(address), port);
                listener.Start();
            }
            catch (SocketException)
            {
                return false;
            }
            TcpListener accepting = listener;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        AddConnection(accepting.AcceptSocket());
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        public bool Stop()
        {
            listener?.Stop();
            DisconnectAll();
            return true;
        }
    }

    /// <summary>
    /// The client side with many connections, each with an id.
    /// </summary>
    public class TcpPullAgent : TcpPullSocket
    {
        public bool Connect(string address, ushort port, out IntPtr connId)
        {
            Socket socket = ConnectSocket(address, port);
            connId = socket == null ? IntPtr.Zero : AddConnection(socket);
            return socket != null;
        }

        public bool Stop()
        {
            DisconnectAll();
            return true;
        }
    }

    /// <summary>
    /// The client side with one connection.
    /// </summary>
    public class TcpPullClient : TcpPullSocket
    {
        private IntPtr connId;

        public bool Connect(string address, ushort port)
        {
            Socket socket = ConnectSocket(address, port);
            if (socket != null)
            {
                connId = AddConnection(socket);
            }
            return socket != null;
        }

        public bool Send(byte[] bytes, int length)
        {
            return Send(connId, bytes, length);
        }

        public FetchResult Peek(IntPtr buffer, int length)
        {
            return Peek(connId, buffer, length);
        }

        public FetchResult Fetch(IntPtr buffer, int length)
        {
            return Fetch(connId, buffer, length);
        }

        public bool Stop()
        {
            return Disconnect(connId);
        }
    }
}
