/*
 * Wraps the native video library declared in YSSDK for one set of credentials. YSLibInit
 * initializes the library with Appkey and then pushes Token, and HasInit records whether both
 * steps succeeded. GetDeviceInfo asks the library for a device's cameras by serial number and
 * parses the JSON reply with Json.NET into YsDeviceInfo objects. It reports the outcome through an
 * integer code where 0 means success, and tells OnVideoTokenExpired subscribers when the cloud
 * rejects the token. YSLibUnInit shuts the library down. Problems are shown in message boxes or
 * logged through FxLog, and exceptions are caught rather than passed to callers.
 */
using WeltaLix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace YsPlayerSDK
{
    public class YSHelper
    {
        /// <summary>
        /// Toke过期委托
        /// </summary>
        /// <param name="token"></param>
        public delegate void VideoTokenExpired(string token);

        /// <summary>
        /// Invoked with the token when GetDeviceInfo hears 10002 from the cloud, which also reports
        /// it back through errorMsg.
        /// </summary>
        public VideoTokenExpired OnVideoTokenExpired;

        /// <summary>
        /// The credential properties are plain wrappers over their fields. GetDeviceInfo reads
        /// Token fresh on every call, but the library only receives a new token when YSLibInit runs
        /// SetToken.
        /// </summary>
        public string Appkey { get => appkey; set => appkey = value; }
        private string appkey;

        public string Secretey { get => secretey; set => secretey = value; }
        private string secretey;

        public string Token { get => token; set => token = value; }
        private string token;

        /// <summary>
        /// The constructor creates this list empty, so it is not null after construction.
        /// </summary>
        public List<BasePlayerSDK.ShowVideoInfo> ysVideoInfos;

        /// <summary>
        /// True only after YSLibInit has both initialized the library and set the token; it becomes
        /// false again once YSLibUnInit gets 0 from the library.
        /// </summary>
        public bool HasInit { get; set; } = false;

        public YSHelper(string appkey, string secretey, string token)
        {
            Appkey = appkey;
            Secretey = secretey;
            Token = token;
            ysVideoInfos = new List<BasePlayerSDK.ShowVideoInfo>();
        }


        /// <summary>
        /// 库初始化环境并设置Token
        /// </summary>
        /// <returns></returns>
        public bool YSLibInit()
        {
            bool ret = false;

            // Cleared up front so that every early return or caught exception below leaves HasInit
            // false.
            HasInit = false;

            try
            {
                // The key is checked before any native call, so an empty key never reaches
                // OpenSDK_Init.
                if (string.IsNullOrEmpty(Appkey))
                {
                    MessageBox.Show("appkey为空，初始化播放环境失败！");
                    return ret;
                }
                //初始化库环境
                if (YSSDK.OpenSDK_Init(Appkey) == 0)
                {

                    // Token is checked only after the library has initialized, so an empty token
                    // leaves the library initialized while HasInit stays false.
                    if (string.IsNullOrEmpty(Token))
                    {
                        MessageBox.Show("token为空，初始化播放环境失败！");
                        return ret;
                    }

                    ret = SetToken();

                }
                else
                {
                    MessageBox.Show("初始化播放环境失败！");
                }

            }
            catch (Exception ex)
            {
                // A native load failure, such as a DllNotFoundException, lands here and is logged,
                // and the method returns false.
                FxLog.GetInstall().WriteExceptionLog(ex);
            }

            return ret;
        }

        /// <summary>
        /// 设置Token
        /// </summary>
        /// <returns></returns>
        private bool SetToken()
        {
            bool ret;

            if (YSSDK.OpenSDK_SetAccessToken(Token) == 0)
            {
                // The chained assignment sets HasInit and the return value together, so HasInit
                // becomes true only when the library returns 0.
                ret = HasInit = true;
            }
            else
            {
                ret = false;
                MessageBox.Show("设置accessToken失败！");
            }

            return ret;
        }


        /// <summary>
        /// 关闭海康Sdk
        /// </summary>
        /// <returns></returns>
        public bool YSLibUnInit()
        {
            try
            {

                //关闭库
                HasInit = YSSDK.OpenSDK_FiniLib() != 0;

                return !HasInit;

            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 带超时退出的http请求
        /// </summary>
        /// <param name="method"></param>
        /// <param name="sortedList"></param>
        /// <returns></returns>
        private string OpenSDK_HttpSendWithWait(string method, SortedList<string, object> sortedList)
        {
            try
            {
                int length = 0;
                IntPtr ptr = IntPtr.Zero;
                // Returns an empty string without any native call when the method name is empty or
                // there are no parameters.
                if (string.IsNullOrEmpty(method) || !(sortedList != null && sortedList.Count > 0)) return string.Empty;
                StringBuilder sb = new StringBuilder();
                // SortedList enumerates in key order, so {b=2, a=1} becomes "a=1&b=2" once the
                // trailing ampersand is trimmed. Values go in through their string form and are
                // not URL-encoded.
                foreach (var item in sortedList)
                {
                    sb.AppendFormat("{0}={1}&", item.Key, item.Value);
                }
                string args = sb.ToString();
                if (args.EndsWith("&"))
                {
                    args = args.TrimEnd('&');
                }
                // method 请求类型 args url请求的参数类型
                int ret = YSSDK.OpenSDK_HttpSendWithWait(method, args, "", out ptr, out length);
                // The reply is copied into managed memory before OpenSDK_Data_Free releases the
                // native buffer, and it is then decoded as UTF-8.
                var metaData = new byte[length];
                Marshal.Copy(ptr, metaData, 0, length);
                YSSDK.OpenSDK_Data_Free(ptr);
                return Encoding.UTF8.GetString(metaData, 0, length);
            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);
                return string.Empty;
            }
        }


        /// <summary>
        /// 设备列表
        /// </summary>
        /// <param name="ysVideo"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public List<YsDeviceInfo> GetDeviceInfo(BasePlayerSDK.ShowVideoInfo ysVideo, out int errorMsg)
        {
            string result = string.Empty;
            try
            {
                // When both inputs are empty, the token code 10002 wins; an empty DeviceSn alone
                // gives 10001. A null ysVideo throws here and ends in the catch with -10001.
                if (string.IsNullOrEmpty(Token) || string.IsNullOrEmpty(ysVideo.DeviceSn))
                {
                    errorMsg = string.IsNullOrEmpty(Token) ? 10002 : 10001;
                    return null;
                }

                IntPtr ptr;
                int length;
                int ret = YSSDK.OpenSDK_Data_GetDeviceInfo(Token, ysVideo.DeviceSn, out ptr, out length);


                if (ret == 0)
                {
                    // Reads exactly length bytes as ANSI text and then frees the native buffer, so
                    // ptr must not be used below.
                    result = Marshal.PtrToStringAnsi(ptr, length);
                    YSSDK.OpenSDK_Data_Free(ptr);

                    if (string.IsNullOrEmpty(result))
                    {
                        errorMsg = 10001;

                        return null;
                    }

                    List<YsDeviceInfo> cameras = null;

                    // If the reply has no result object, the indexers below yield null and the
                    // resulting NullReferenceException is caught, giving -10001.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result);

                    // Code "200" means success, and errorMsg is 0 even when data is missing or
                    // empty. In that case the returned list is null rather than empty.
                    if (jo["result"]["code"].ToString().Equals("200"))
                    {

                        JToken jtoken = jo["result"]["data"];
                        if (jtoken != null && jtoken.Any())
                        {
                            cameras = new List<YsDeviceInfo>();

                            // Each element of data becomes one YsDeviceInfo. The password comes
                            // from the caller's ysVideo, not from the reply. isEncrypt and status
                            // count as true only when they equal "1". A missing numeric key
                            // converts to 0, while a value outside the Int16 range throws and ends
                            // as -10001.
                            foreach (var item in jtoken)
                            {
                                YsDeviceInfo camera = new YsDeviceInfo();
                                camera.DeviceId = Convert.ToString(item["deviceId"]);
                                camera.ChannelNo = Convert.ToInt16(item["cameraNo"]);
                                camera.Verification = ysVideo.Password;
                                camera.PassageWayName = Convert.ToString(item["cameraName"]);
                                camera.DeviceSn = Convert.ToString(item["deviceSerial"]);
                                camera.IsJiaMi = Convert.ToString(item["isEncrypt"]) == "1";
                                camera.IsOnline = Convert.ToString(item["status"]) == "1";
                                camera.Defence = Convert.ToInt16(item["defence"]);
                                camera.VideoLevel = Convert.ToInt16(item["videoLevel"]);
                                camera.IsShare = Convert.ToInt16(item["isShared"]);
                                cameras.Add(camera);
                            }

                        }

                        errorMsg = 0;

                        return cameras;
                    }
                    else if (jo["result"]["code"].ToString().Equals("10002"))
                    {
                        FxLog.GetInstall().WriteDebugLog(result + " reget token", new StackTrace().GetFrame(0).GetMethod());
                        // The handler runs synchronously with the rejected token before errorMsg
                        // is set. It returns the same 10002 used above for an empty token.
                        OnVideoTokenExpired?.Invoke(Token);
                        errorMsg = 10002;
                        return null;
                    }
                    else
                    {
                        FxLog.GetInstall().WriteDebugLog(result, new StackTrace().GetFrame(0).GetMethod());
                        // Any other code is passed back as a number. A non-numeric code leaves
                        // errorMsg at 0 while the method still returns null.
                        int.TryParse(jo["result"]["code"].ToString(), out errorMsg);
                        return null;
                    }

                }
                else
                {
                    // When the native call itself fails, the library's last error code is returned
                    // as it is, so errorMsg can hold either cloud codes or library codes.
                    int errCode = YSSDK.OpenSDK_GetLastErrorCode();

                    if (errCode == 310002)
                    {
                        FxLog.GetInstall().WriteDebugLog("GetDeviceInfo ErrorCode:" + YSSDK.OpenSDK_GetLastErrorCode(), new StackTrace().GetFrame(0).GetMethod());
                        // Logs only whether Token is set, never its value.
                        FxLog.GetInstall().WriteDebugLog("GetToken:" + (string.IsNullOrEmpty(Token) ? "empty" : "set"));
                    }

                    errorMsg = errCode;

                    return null;
                }


            }
            catch (Exception ex)
            {
                FxLog.GetInstall().WriteExceptionLog(ex);

                // -10001 covers any exception and is distinct from 10001, which means a missing
                // serial or an empty reply.
                errorMsg = -10001;

                return null;
            }
        }


    }

    /// <summary>
    /// AutoDispatch exposes the class to COM through a late-bound dispatch interface. Its data sits
    /// in public fields that the constructor sets.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class YSMonitorEvent_ReturnInfoCallbackEvent : EventArgs
    {
        public string lpInfo = string.Empty;
        public int nType = 0;
        public YSMonitorEvent_ReturnInfoCallbackEvent(string info, int type)
        {
            lpInfo = info;
            nType = type;
        }
    }

    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class YSMonitorEvent_LoginReturnEvent : EventArgs
    {
        /// <summary>
        /// The "0" default is always replaced, because the only constructor assigns the status
        /// argument.
        /// </summary>
        public string lStatus = "0";

        public YSMonitorEvent_LoginReturnEvent(string status)
        {
            lStatus = status;
        }
    }
}
