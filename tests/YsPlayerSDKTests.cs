/*
 * Runs YSHelper against a folder named by OPENSDK_DATA holding the accepted token and one JSON
 * channel list per device serial, checking how channels map onto camera records and which error
 * code each failed lookup gives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BasePlayerSDK;
using Xunit;
using YsPlayerSDK;

namespace Tests
{
    /// <summary>
    /// Runs YSHelper on the OpenNetStream stand-in, whose token and channels come from the folder
    /// OPENSDK_DATA names.
    /// </summary>
    public class YsPlayerSDKTests
    {
        public YsPlayerSDKTests()
        {
            string data = Path.Combine(Path.GetTempPath(), "ys-data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            // Only a helper whose token matches this file's contents gets channel lists back.
            File.WriteAllText(Path.Combine(data, "token"), "good-token\n");
            File.WriteAllText(Path.Combine(data, "YS001.json"),
                "[{\"deviceId\":\"dev-1\",\"cameraNo\":1,\"cameraName\":\"前门\",\"deviceSerial\":\"YS001\",\"isEncrypt\":1," +
                "\"status\":1,\"defence\":8,\"videoLevel\":2,\"isShared\":\"1\"}," +
                "{\"deviceId\":\"dev-1\",\"cameraNo\":2,\"cameraName\":\"后门\",\"deviceSerial\":\"YS001\",\"isEncrypt\":0," +
                "\"status\":0,\"defence\":0,\"videoLevel\":4,\"isShared\":\"0\"}]");
            // A serial whose file is not JSON drives the parse-failure code checked later.
            File.WriteAllText(Path.Combine(data, "YS002.json"), "not json");
            Environment.SetEnvironmentVariable("OPENSDK_DATA", data);
        }

        static ShowVideoInfo Video(string serial) => new ShowVideoInfo { DeviceSn = serial, Password = "ABCDEF" };

        [Fact]
        public void GetDeviceInfoListsTheChannelsOfADevice()
        {
            int errorMsg;
            var cameras = new YSHelper("key", "secret", "good-token").GetDeviceInfo(Video("YS001"), out errorMsg);

            Assert.Equal(0, errorMsg);
            // isEncrypt and status of 1 or 0 become True or False in IsJiaMi and IsOnline, defence
            // and videoLevel pass through, isShared arrives as 1 or 0, and the request password
            // comes back as Verification.
            Assert.Equal(new[]
            {
                "dev-1 1 前门 YS001 True True 8 2 1 ABCDEF",
                "dev-1 2 后门 YS001 False False 0 4 0 ABCDEF",
            }, cameras.ConvertAll(c => string.Join(" ", c.DeviceId, c.ChannelNo, c.PassageWayName, c.DeviceSn,
                c.IsJiaMi, c.IsOnline, c.Defence, c.VideoLevel, c.IsShare, c.Verification)));
        }

        [Fact]
        public void GetDeviceInfoGivesNullAndAnErrorCode()
        {
            int errorMsg;
            var expired = new List<string>();
            var helper = new YSHelper("key", "secret", "old-token");
            // Each expired-token event passes the rejected token into the list.
            helper.OnVideoTokenExpired += expired.Add;

            Assert.Null(helper.GetDeviceInfo(Video("YS001"), out errorMsg));
            Assert.Equal(10002, errorMsg);
            Assert.Equal(new[] { "old-token" }, expired);

            // An empty token also gives 10002, and the list stays unchanged because this other
            // helper has no handler.
            Assert.Null(new YSHelper("key", "secret", "").GetDeviceInfo(Video("YS001"), out errorMsg));
            Assert.Equal(10002, errorMsg);

            // Token can be changed on a live helper, and later calls use the new value.
            helper.Token = "good-token";
            // An empty serial gives 10001, a serial with no file 20002 and an unreadable file
            // -10001.
            Assert.Null(helper.GetDeviceInfo(Video(""), out errorMsg));
            Assert.Equal(10001, errorMsg);
            Assert.Null(helper.GetDeviceInfo(Video("YS404"), out errorMsg));
            Assert.Equal(20002, errorMsg);
            Assert.Null(helper.GetDeviceInfo(Video("YS002"), out errorMsg));
            Assert.Equal(-10001, errorMsg);
            // None of the calls after the token change raised another expired event.
            Assert.Single(expired);
        }

        [Fact]
        public void UnInitStopsTheLibrary()
        {
            // HasInit is set directly so uninit runs on a library marked as started without init
            // being called.
            var helper = new YSHelper("key", "secret", "good-token") { HasInit = true };
            Assert.True(helper.YSLibUnInit());
            Assert.False(helper.HasInit);
        }
    }
}
