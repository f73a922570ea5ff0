using System;
using HPSocket;

namespace FxCustomSocket
{
    /// <summary>
    /// Pull-model TCP agent: many connections to servers, each read by its connection id.
    /// </summary>
    public class FxAsyncTcpPullAgent : TcpPullAgent
    {
        public event TcpAgentEvent.OnPointerDataReceiveEventHandler OnReceive;

        protected override void OnReceived(IntPtr connId, IntPtr data, int length)
        {
            OnReceive?.Invoke(connId, data, length);
        }
    }
}
