using System;
using HPSocket;
using FxCustomSocket;

namespace FxCustomSocket
{
    /// <summary>
    /// Socket的委托事件集合
    /// </summary>
    public class TcpAgentEvent
    {
        /// <summary>
        /// 监听服务关闭事件的委托
        /// </summary>
        public delegate HandleResult OnShutdownEventHandler();

        /// <summary>
        /// 客户端已与服务器成功建立连接事件的委托
        /// </summary>
        /// <param name="connId">连接ID</param>
        /// <param name="socket">监听Socket的句柄</param>
        /// <returns>表示监听器是否处理了该事件</returns>
        public delegate HandleResult OnPrepareConnectEventHandler(IntPtr connId, IntPtr socket);

        /// <summary>
        /// 客户端已与服务器成功建立连接事件的委托
        /// </summary>
        /// <param name="connId">连接ID</param>
        public delegate HandleResult OnConnectEventHandler(IntPtr connId);

        /// <summary>
        /// 服务端与客户端的 SSL 握手成功完成事件的委托
        /// </summary>
        /// <param name="connId">连接ID</param>
        /// <returns>表示监听器是否处理了该事件</returns>
        public delegate HandleResult OnHandShakeEventHandler(IntPtr connId);

        /// <summary>
        /// SOCKET连接中接收请求回调 (只有当PUSH模型并且工作在监听状态时才能触发该事件) EventID:ON_RECEIVE(100)
        /// </summary>
        /// <param name="connId">连接ID</param>
        /// <param name="bytes">received byte[]</param>
        public delegate HandleResult OnReceiveEventHandler(IntPtr connId, byte[] bytes);

        /// <summary>
        /// 指针类型的SOCKET连接中接收请求回调 (只有当PULL模型并且工作在监听状态时才能触发该事件)
        /// </summary>
        /// <param name="connId">连接ID</param>
        /// <param name="pData"></param>
        /// <param name="length"></param>
        public delegate HandleResult OnPointerDataReceiveEventHandler(IntPtr connId, IntPtr pData, int length);

        /// <summary>
        /// SOCKET发送请求回调
        /// </summary>
        /// <param name="connId">连接ID</param>
        /// <param name="bytes">send byte</param>
        public delegate HandleResult OnSendEventHandler(IntPtr connId, byte[] bytes);

        /// <summary>
        /// 监听连接关闭事件的委托
        /// </summary>
        /// <param name="connId">连接ID</param>
        /// <param name="enOperation">引起连接关闭的SOCKET操作</param>
        /// <param name="errorCode">如果为零，则表示连接正常关闭</param>
        public delegate HandleResult OnCloseEventHandler(IntPtr connId, SocketOperation enOperation, int errorCode);
    }
}
