/*
 * Sends two SolbeRen settings types through DataContractSerializer and compares each copy's
 * ToString text with an exact expected string, so the tests pin down both which members survive
 * serialization and the print layout.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using SolbeRen;
using Xunit;

namespace Tests
{
    public class SolbeRenTests
    {
        /// <summary>
        /// Serializes value into an in-memory stream and reads it back as a new T.
        /// </summary>
        static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // Rewinding is needed because ReadObject starts at the current position, which
                // after WriteObject is the end of the stream.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void UserInfoGoesThroughTheSerializerAndPrintsItsFields()
        {
            var user = new YsUserInfo
            {
                UserType = 1,
                Appkey = "key",
                YsAccessToken = "token",
                SnapPath = @"D:\snap\",
                XMAppKey = "xmkey",
                XMSecretey = "xmsecret",
                XMUUID = "uuid",
                XMMoveCard = 1
            };

            var back = RoundTrip(user);

            Assert.Equal("key", back.Appkey);
            // Comparing with the original's text catches any printed field lost on the way through
            // the stream.
            Assert.Equal(user.ToString(), back.ToString());
            // Appkey is set but not printed, and VideoPath, never set here, prints D:\soldadex\视频\
            // after the round trip.
            Assert.Equal("UserType:1\r\nYsAccessToken:token\r\nSnapPath:D:\\snap\\\r\nVideoPath:D:\\soldadex\\视频\\\r\n"
                + "XMAppKey:xmkey\r\nXMSecretey:xmsecret\r\nXMUUID:uuid\r\nXMMoveCard:1\r\n", back.ToString());
        }

        [Fact]
        public void VideoInfoWithTwoChannelsGoesThroughTheSerializerAndPrintsItsFields()
        {
            var video = new YsVideoInfo
            {
                MonitorSn = "SN1",
                MonitorNum = "7",
                MonitorName = "仓库",
                VideoTime = 60,
                User = "admin",
                Upwd = "pw",
                PassageWay = new List<PassageWayInfo>
                {
                    new PassageWayInfo { No = "1", Name = "东", Stat = 0 },
                    new PassageWayInfo { No = "2", Name = "西", Stat = 2 },
                }
            };

            var back = RoundTrip(video);

            Assert.Equal("pw", back.Upwd);
            Assert.Equal("西", back.PassageWay[1].Name);
            // Type, AutoVideo and IsClose print 1, False and True without being set, User and Upwd
            // are left out, and channels follow one another with no separator, with No unquoted
            // and Stat quoted.
            Assert.Equal("Type:1;MonitorSn:SN1;MonitorNum:7;MonitorName:仓库;VideoTime:60;AutoVideo:False;IsClose:True;"
                + "\"No\":1,\"Name\":\"东\",\"Stat\":\"0\"\"No\":2,\"Name\":\"西\",\"Stat\":\"2\"", back.ToString());
        }
    }
}
