/*
 * Turns an object into XML text and back with XmlSerializer, and writes or reads the same XML to
 * and from a file. Serializing and saving use the static type T rather than the runtime type, so T
 * must be a public type XmlSerializer can handle. The in-memory pair uses a MemoryStream with
 * UTF-8 on both sides, and the file pair writes indented XML that LoadXml reads back. Both readers
 * clear their XmlResolver, so nothing the input references is fetched while parsing.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using nortenia.Xml;
using System.ServiceModel;

namespace nortenia.Helpers
{
    public static class Xml
    {


        /// <summary>
        /// serialize an object
        /// </summary>
        /// <exception cref="Exception"> Exception </exception>

        public static string SerializeXml<T>(this T obj)
        {

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // new UTF8Encoding() writes no byte-order mark, so the returned string starts with
                // the markup itself rather than a BOM character.
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, new System.Text.UTF8Encoding()))
                {
                    xmlTextWriter.Formatting = System.Xml.Formatting.None;

                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                    xmlSerializer.Serialize(xmlTextWriter, obj);
                    // Rewinding to 0 makes the read start at the first byte written, after writing
                    // left the position at the end.
                    memoryStream.Position = 0;
                    byte[] content = new byte[memoryStream.Length];
                    memoryStream.Read(content, 0, (int)memoryStream.Length);
                    // The writer wrote UTF-8, so the bytes are decoded as UTF-8.
                    string retour = System.Text.Encoding.UTF8.GetString(content, 0, content.Length);

                    xmlTextWriter.Close();
                    memoryStream.Close();
                    return retour;

                }

            }
        }


        /// <summary>
        /// deserialize an object
        /// </summary>
        /// <typeparam name="T">Type of class</typeparam>
        /// <param name="strdata">content of object to deserialize</param>
        /// <returns>class </returns>
        /// <exception cref="Exception"> Exception </exception>


        public static T UnSerializeXml<T>(this string strdata)
        {

            // The bytes are produced as UTF-8, the encoding that SerializeXml declares and decodes
            // with.
            byte[] data = Encoding.UTF8.GetBytes(strdata);

            using (MemoryStream memoryStream = new MemoryStream(data))
            {
                using (XmlTextReader xmlTextReader = new XmlTextReader(memoryStream))
                {
                    // With no resolver, DTDs or external entities named in the input are not
                    // fetched.
                    xmlTextReader.XmlResolver = null;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

                    // Input whose root element does not match T makes Deserialize throw
                    // InvalidOperationException.
                    T obj = (T)xmlSerializer.Deserialize( xmlTextReader);
                   
                    xmlTextReader.Close();
                    memoryStream.Close();
                    return obj;
                }
            }
        }



        #region fli Chain Object


        public static bool SaveXml<T>(this T obj, string fichier)
        {

            // FileMode.Create replaces any existing file, so an earlier save to this path is
            // overwritten.
            using (FileStream fileStream = new FileStream(fichier, FileMode.Create))
            {
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(fileStream, new System.Text.UTF8Encoding()))
                {

                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                    xmlTextWriter.Formatting = Formatting.Indented;
                    xmlSerializer.Serialize(xmlTextWriter, obj);

                    xmlTextWriter.Close();
                    fileStream.Close();
                    // True is the only value returned; any failure comes out as an exception.
                    return true;
                }
            }


        }


        /// <summary>
        /// The incoming obj only fixes T and is replaced, so callers must use the returned
        /// instance; a missing file throws, because the stream opens with FileMode.Open.
        /// </summary>
        public static T LoadXml<T>(this T obj, string fichier)
        {

            using (FileStream fileStream = new FileStream(fichier, FileMode.Open, FileAccess.Read))
            {
                using (XmlTextReader xmlTextReader = new XmlTextReader(fileStream))
                {
                    xmlTextReader.XmlResolver = null;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                    obj = (T)xmlSerializer.Deserialize(xmlTextReader);

                    xmlTextReader.Close();
                    fileStream.Close();
                    return obj;
                }
            }


        }
        #endregion
    }
}
