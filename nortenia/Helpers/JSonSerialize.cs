using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;

namespace nortenia.Helpers
{
    public static class JSonSerialize
    {
        /// <summary>
        /// serialize class to string
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="obj">The object to serialiaze</param>
        /// <returns>String object</returns>
        public static String SerializeJSon<T>(this T obj)
        {
            using (var stream = new MemoryStream())
            {
                // The runtime type is used rather than T, so a derived object is written with all
                // its data members.
                var ser = new DataContractJsonSerializer(obj.GetType());
                ser.WriteObject(stream, obj);

                // The serializer writes UTF-8, so the bytes are decoded as UTF-8.
                string json = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
                return json;
            }
        }
        /// <summary>
        /// DeSerialize the JSon string to type of (Object)
        /// </summary>
        /// <typeparam name="T">The type to DeSerailize</typeparam>
        /// <param name="json">The string JSon info</param>
        /// <returns></returns>
        public static T UNSerializeJson<T>(this string json)
        {
            // T needs a public parameterless constructor; the instance is used only for its type
            // and is then replaced by the deserialized result.
            T obj = Activator.CreateInstance<T>();
            // The text is passed as UTF-16 bytes; the JSON reader detects the encoding from the
            // byte pattern.
            using (var stream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
            {
                var ser = new DataContractJsonSerializer(obj.GetType());
                obj = (T)ser.ReadObject(stream);
                stream.Close();
                return obj;
            }
        }
    }
}
