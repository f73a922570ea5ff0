/*
 * Opens the file at path with the given encoding, deserializes its XML into a T with a new
 * XmlSerializer, and disposes the reader even when deserializing throws.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace AutoUpdate
{
    /// <summary>
    /// XML序列化帮助
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// 读取XML文件并反序列化为对象
        /// </summary>
        public static T XmlDeserialize<T>(string path, Encoding encoding)
        {
            using (StreamReader reader = new StreamReader(path, encoding))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
