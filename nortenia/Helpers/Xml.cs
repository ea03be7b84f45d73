/*
 * Extension methods turn an object into XML and back, either as a string in memory or as a UTF-8
 * file on disk. Each call builds a new XmlSerializer for typeof(T), so the type argument sets the
 * serializer's type. Both readers disable external resource resolution.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace nortenia.Helpers
{
    public static class Xml
    {
        /// <summary>
        /// Serializes without indentation into memory, then rewinds the stream and decodes its
        /// bytes as UTF-8 to build the string.
        /// </summary>
        public static string SerializeXml<T>(this T obj)
        {
            string xml;
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            byte[] buffer;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, new UTF8Encoding()))
                {
                    xmlWriter.Formatting = Formatting.None;
                    serializer.Serialize(xmlWriter, obj);
                    // Writing leaves the position at the end, so reading from there would copy no
                    // bytes.
                    memoryStream.Position = 0;
                    buffer = new byte[memoryStream.Length];
                    memoryStream.Read(buffer, 0, (int)memoryStream.Length);
                    
                    xml = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                    xmlWriter.Close();
                }
                memoryStream.Close();
            }
            GC.SuppressFinalize(serializer);
            return xml;
        }
        /// <summary>
        /// Reverses SerializeXml by re-encoding the string as UTF-8 bytes and parsing them.
        /// Malformed input, or a root element that does not match T, makes Deserialize throw.
        /// </summary>
        public static T UnSerializeXml<T>(this string strdata)
        {
            T t;
            byte[] buffer = Encoding.UTF8.GetBytes(strdata);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = null;
            XmlTextReader xmlReader = null;
            using (memoryStream = new MemoryStream(buffer))
            {
                using (xmlReader = new XmlTextReader(memoryStream))
                {
                    // A null resolver stops the reader from fetching external entities or DTDs
                    // that the input refers to.
                    xmlReader.XmlResolver = null;
                    t = (T)serializer.Deserialize(xmlReader);
                    xmlReader.Close();
                }
                memoryStream.Close();
            }
            GC.SuppressFinalize(serializer);
            return t;
        }
        /// <summary>
        /// FileMode.Create overwrites any existing file, and the output is indented. True is
        /// returned once serialization finishes; failures throw rather than returning false.
        /// </summary>
        public static bool SaveXml<T>(this T obj, string fichier)
        {
            bool ret = false;
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            FileStream fs = null;
            XmlTextWriter xmlWriter = null;

            using (fs = new FileStream(fichier, FileMode.Create))
            {
                using (xmlWriter = new XmlTextWriter(fs, new UTF8Encoding()))
                {
                    xmlWriter.Formatting = Formatting.Indented;
                    serializer.Serialize(xmlWriter, obj);
                    xmlWriter.Close();
                    ret = true;
                }
                fs.Close();
            }
            GC.SuppressFinalize(serializer);
            return ret;
        }

        /// <summary>
        /// The obj argument only fixes T. Its value is replaced by the file's contents, so callers
        /// must use the return value. A missing file throws.
        /// </summary>
        public static T LoadXml<T>(this T obj, string fichier)
        {

            using (FileStream fs = new FileStream(fichier, FileMode.Open, FileAccess.Read))
            {
                using (XmlTextReader xmlReader = new XmlTextReader(fs))
                {
                    xmlReader.XmlResolver = null;
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    obj = (T)serializer.Deserialize(xmlReader);
                    xmlReader.Close();
                }
                fs.Close();

            }
            return obj;
        }
    }
}
