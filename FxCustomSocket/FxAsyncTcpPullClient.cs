using System;
using HPSocket;

namespace FxCustomSocket
{
    /// <summary>
    /// Pull-model TCP client: one connection to a server.
    /// </summary>
    public class FxAsyncTcpPullClient : TcpPullClient
    {
        public event TcpAgentEvent.OnPointerDataReceiveEventHandler OnReceive;

        protected override void OnReceived(IntPtr connId, IntPtr data, int length)
        {
            OnReceive?.Invoke(connId, data, length);
        }
    }
}
