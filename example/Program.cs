/*
 * Reads user.json and camera.json from the program's base directory and turns the camera into a
 * ShowVideoInfo. It then looks the camera up through the XM SDK (a search and a lookup by serial,
 * each passing 5000 as the last argument) and the YS SDK (its channels). Every result goes through
 * Report, which prints a count, the error code and one line per item. Report logs that text at
 * debug level for code 0 and at error level otherwise. The XM SDK is shut down only when it
 * started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BasePlayerSDK;
using SolbeRen;
using WeltaLix;
using Xm2PlayerSDK;
using YsPlayerSDK;

namespace Example
{
    /// <summary>
    /// Does the viewer program's part with the parts: reads the user's settings and one camera from
    /// the JSON files beside it, looks the camera up with the XM and YS SDKs, and prints and logs what
    /// it found and every error code.
    /// </summary>
    internal static class Program
    {
        private static FxLog log;

        private static void Main()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Set before anything else, since Report and the YS token handler write through this
            // static log.
            log = FxLog.GetInstall(FxLogType.Debug, Path.Combine(dir, "log"));
            // A missing or unreadable file throws out of Main before any SDK is touched.
            YsUserInfo user = FxJsonHelper.JsonToObject<YsUserInfo>(File.ReadAllText(Path.Combine(dir, "user.json")), Encoding.UTF8);
            YsVideoInfo camera = FxJsonHelper.JsonToObject<YsVideoInfo>(File.ReadAllText(Path.Combine(dir, "camera.json")), Encoding.UTF8);
            ShowVideoInfo video = ToShowVideoInfo(camera);

            int errorMsg;
            XmHelper xm = new XmHelper(user.XMUUID, user.XMAppKey, user.XMSecretey, user.XMMoveCard);
            if (xm.XMLibInit())
            {
                Report("XM LAN search", xm.GetDeviceInfo(null, out errorMsg, 5000), errorMsg, XmDevice);
                Report("XM lookup of " + video.DeviceSn, xm.GetDeviceInfo(video, out errorMsg, 5000), errorMsg, XmDevice);
                xm.XMLibUnInit();
            }
            else
            {
                // The type argument is given because a null list leaves nothing to infer it from;
                // -1 makes Report log the failed start as an error with 0 found.
                Report<XmDeviceInfo>("XM SDK start", null, -1, XmDevice);
            }

            YSHelper ys = new YSHelper(user.Appkey, user.Secretey, user.YsAccessToken);
            // Subscribed before GetDeviceInfo so that an expiry raised during that call is logged
            // as a warning.
            ys.OnVideoTokenExpired += token => log.WriteWarmLog("YS access token expired: " + token);
            Report("YS channels of " + video.DeviceSn, ys.GetDeviceInfo(video, out errorMsg), errorMsg,
                c => string.Format("channel {0} {1} online:{2} level:{3}", c.ChannelNo, c.PassageWayName, c.IsOnline, c.VideoLevel));
        }

        private static ShowVideoInfo ToShowVideoInfo(YsVideoInfo camera)
        {
            ShowVideoInfo video = new ShowVideoInfo
            {
                Type = camera.Type,
                DeviceSn = camera.MonitorSn,
                Password = camera.Pwd,
                User = camera.User,
                Upwd = camera.Upwd,
                DeviceName = camera.MonitorName,
                DeviceNum = camera.MonitorNum,
                VideoTime = camera.VideoTime,
                PlayTime = camera.PlayTime,
                AutoVideo = camera.AutoVideo,
                IsClose = camera.IsClose,
                IsBack = camera.IsBack,
                CameraNosAndName = (camera.PassageWay ?? new List<SolbeRen.PassageWayInfo>()).ConvertAll(
                    way => new BasePlayerSDK.PassageWayInfo { No = way.No, Name = way.Name, Stat = way.Stat })
            };
            // The first channel becomes the default one; Convert.ToInt32 throws FormatException if
            // its No is not a number.
            if (video.CameraNosAndName.Count > 0)
            {
                video.ChannelNo = Convert.ToInt32(video.CameraNosAndName[0].No);
                video.PWName = video.CameraNosAndName[0].Name;
            }
            return video;
        }

        private static string XmDevice(XmDeviceInfo device)
        {
            return string.Format("{0} channels:{1} type:{2} host:{3} port:{4}", device.NetCommon.SN,
                device.NetCommon.ChannelNum, device.NetCommon.DeviceType, device.NetCommon.HostIP, device.NetCommon.TCPPort);
        }

        /// <summary>
        /// Prints and logs what one step found; an error code other than 0 is logged as an error.
        /// </summary>
        private static void Report<T>(string step, List<T> found, int errorMsg, Func<T, string> describe)
        {
            StringBuilder text = new StringBuilder();
            text.AppendFormat("{0}: {1} found, error code {2}", step, found == null ? 0 : found.Count, errorMsg);
            foreach (T item in found ?? new List<T>())
            {
                text.Append("\r\n  ").Append(describe(item));
            }
            // The log gets the CR LF text and the console the platform's line ending; with two
            // devices the first line reads "XM LAN search: 2 found, error code 0".
            Console.WriteLine(text.ToString().Replace("\r\n", Environment.NewLine));
            if (errorMsg == 0)
            {
                log.WriteDebugLog(text.ToString());
            }
            else
            {
                log.WriteErrorLog(text.ToString());
            }
        }
    }
}
