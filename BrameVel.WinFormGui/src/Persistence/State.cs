/*
 * Base of the settings kept on disk as XML: the object writes itself with SaveToXml, and GetFromXml
 * reads an object of the given type back.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace BrameVel.WinFormGui.Persistence
{
    public abstract class State
    {
        /// <summary>
        /// Writes to a temporary file first, so a failed write leaves the old file whole.
        /// </summary>
        public void SaveToXml(string path)
        {
            var serializer = new XmlSerializer(GetType());
            string tempPath = path + ".tmp";
            using (var stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(stream, this);
            }
            if (File.Exists(path))
                File.Delete(path);
            File.Move(tempPath, path);
        }

        public static object GetFromXml(string path, Type type)
        {
            var serializer = new XmlSerializer(type);
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return serializer.Deserialize(stream);
            }
        }
    }
}
