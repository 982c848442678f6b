using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Project.Web.Configuration.Manager.Common
{
    public class Utilities
    {
        public static string ObjectToXMLUnicode<T>(T Tobject)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                // Little-endian UTF-16 with no byte order mark, so decoding with Encoding.Unicode
                // yields no leading U+FEFF character.
                using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UnicodeEncoding(false, false) }))
                {
                    serializer.Serialize(writer, Tobject);
                }
                // The writer is disposed first so its buffered output is flushed into the stream
                // before ToArray.
                return Encoding.Unicode.GetString(stream.ToArray());
            }
        }
    }
}
