/*
 * Saves and loads a MaterialList as XML with XmlSerializer. One static lock means only one Save or
 * Load runs at a time within this process.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DesignLabeling
{
    public static class MaterialListLoader
    {
        #region Internal Methods        
        public static void Save(MaterialList items, string path)
        {
            if (items == null)
            {
                // A null list or an empty path is rejected before the lock is taken or any file is
                // touched.
                throw new ArgumentNullException("items");
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            var serializer = new XmlSerializer(typeof(MaterialList));
            lock (lockObj)
            {
                // Serializing to memory first means a serializer failure throws before the file is
                // opened, so the existing file is left as it was.
                using (var stream = new MemoryStream())
                {
                    serializer.Serialize(stream, items);
                    using (var fs = new FileStream(path, FileMode.Create))
                    {
                        // GetBuffer can be longer than the data written, so only stream.Length
                        // bytes are copied.
                        fs.Write(stream.GetBuffer(), 0, (int)stream.Length);
                        fs.Close();
                    }
                }
            }
        }

        public static MaterialList Load(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            {
                var serializer = new XmlSerializer(typeof(MaterialList));
                lock (lockObj)
                {
                    // FileMode.Open throws if the file is missing. Returning inside the using and
                    // the lock still disposes the stream and releases the lock.
                    using (Stream file = new FileStream(path, FileMode.Open))
                    {
                        return (MaterialList)serializer.Deserialize(file);
                    }
                }
            }
        }

        #endregion Internal Methods

        #region Private Fields

        private static object lockObj = new Object();

        #endregion Private Fields
    }
}
