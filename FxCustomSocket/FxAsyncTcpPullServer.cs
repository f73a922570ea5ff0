using System;
using HPSocket;

namespace FxCustomSocket
{
    /// <summary>
    /// Pull-model TCP server: what each connection receives waits until PacketCommand peeks or
    /// fetches it by connection id.
    /// </summary>
    public class FxAsyncTcpPullServer : TcpPullServer
    {
        public event TcpAgentEvent.OnConnectEventHandler OnConnect;
        public event TcpAgentEvent.OnPointerDataReceiveEventHandler OnReceive;

        protected override void OnConnected(IntPtr connId)
        {
            OnConnect?.Invoke(connId);
        }

        protected override void OnReceived(IntPtr connId, IntPtr data, int length)
        {
            OnReceive?.Invoke(connId, data, length);
        }
    }
}
