using System.IO;
using System.Xml.Serialization;

namespace BelviLix.Plugins
{
    public static class Utils
    {
        /// <summary>
        /// Copies an object by writing it to XML and reading it back; members the XML leaves out
        /// are not copied.
        /// </summary>
        public static T DeepCloneSlow<T>(T source)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
