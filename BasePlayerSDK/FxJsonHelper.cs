/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, passing through an
 * in-memory byte stream and a caller-chosen Encoding for the step between bytes and text.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace BasePlayerSDK
{
    public class FxJsonHelper
    {
        public static string ObjectToJson<T>(object jsonObject, Encoding encoding)
        {
            string strJson = string.Empty;
            // The serializer is built for T, not for the runtime type of jsonObject. It writes
            // UTF-8 bytes, so the encoding passed should be UTF-8 for readable text.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));

            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, jsonObject);
                strJson = encoding.GetString(stream.ToArray());
            }
            return strJson;
        }

        public static T JsonToObject<T>(string json, Encoding encoding)
        {
            T t = default(T);
            try
            {
                // T needs a public parameterless constructor, or this call throws before any
                // parsing. The deserialized result then replaces the instance.
                t = Activator.CreateInstance<T>();
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream stream = new MemoryStream(encoding.GetBytes(json)))
                {
                    t = (T)serializer.ReadObject(stream);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return t;
        }
    }
}
