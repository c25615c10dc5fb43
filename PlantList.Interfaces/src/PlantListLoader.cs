using System;
using System.IO;
using System.IO.Compression;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;
using GarvoLio.Logging;

namespace GarvoLio
{
	/// <summary>
	/// Provides static methods for saving and loading a <see cref="PlantList" /> object.
	/// </summary>	
	public static class PlantListLoader
	{
		private static object lockObj=new object();
		#region Methods

		#region Save Method

		/// <summary>
		/// Stores a <see cref="PlantList" /> object to the specified path.
		/// </summary>
		/// <param name="plants">The <see cref="PlantList" />object to store.</param>
		/// <param name="path">Path of file to store <see cref="PlantList" /> in.</param>
		public static void Save(PlantList plants, string path)
		{
			if (plants == null)
				throw new ArgumentNullException("plants");
			if (String.IsNullOrEmpty(path))
				throw new ArgumentNullException("path");

			Logger.Log.DebugFormat("Saving plantlist ({0} items) to '{1}'...", plants.Count, path);

				XmlSerializer xs = new XmlSerializer(typeof(PlantList));
				// The same lock guards Load, so a file is never read while this method is still
				// writing it.
				lock (lockObj)
				{
					// first step is storing to memory stream
					using (MemoryStream ms = new MemoryStream())
					{
						xs.Serialize(ms, plants);

						// then compressing to file
						using (Stream stream = new FileStream(path, FileMode.Create))
						using (System.IO.Compression.GZipStream zipStream = new GZipStream(stream, CompressionMode.Compress, true))
						{
							// GetBuffer returns the whole backing array, which can be longer than
							// the data, so only the first ms.Length bytes are written; a stream
							// over 2 GB would overflow the int cast.
							zipStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
							// Closing the gzip stream flushes the last compressed block and footer
							// before the file stream closes; leaveOpen true keeps the file open
							// for that.
							zipStream.Close();
							Logger.Log.Debug("\t...saved!");
						}
					}
				}
		}
		#endregion

		#region Load Method

		/// <summary>
		/// Loads a <see cref="PlantList" /> object from the specified path.
		/// </summary>
		/// <param name="path">Path to load <see cref="PlantList" /> from.</param>
		/// <returns>The <see cref="PlantList" /> object stored in the specified file.</returns>
		public static PlantList Load(string path)
		{
			if (String.IsNullOrEmpty(path))
				throw new ArgumentNullException("path");

			Logger.Log.DebugFormat("Loading plantlist from '{0}'...", path);

			PlantList plants;

			XmlSerializer xs = new XmlSerializer(typeof(PlantList));
			lock (lockObj)
			{
				// open file and decompress
				using (Stream fileStream = new FileStream(path, FileMode.Open))
				using (System.IO.Compression.GZipStream zipStream = new GZipStream(fileStream, CompressionMode.Decompress))
				using (Stream memStream = new MemoryStream())
				{
					int data = 1;
					// ReadByte returns -1 only at the end of the decompressed data, so every byte
					// from 0 to 255 is copied.
					while (data > -1)
					{
						data = zipStream.ReadByte();
						if(data>-1)
							memStream.WriteByte((byte)data);
					}
					// The reader must start from the beginning of the copied XML, not the end.
					memStream.Seek(0, SeekOrigin.Begin);

					// deserialize!
					XmlReaderSettings settings = new XmlReaderSettings();
					// Any DTD in the file makes reading throw, and with no resolver nothing
					// outside the file is fetched.
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					using (XmlReader reader = XmlReader.Create(memStream, settings))
						plants = (PlantList)xs.Deserialize(reader);
					Logger.Log.DebugFormat("\tloaded! ({0} items).", plants.Count);	
				}
			}
			return plants;
		}
		#endregion
		#endregion
	}
}
