using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Reads XML data files (the level definitions) into objects with XmlSerializer.
/// </summary>
public static class XMLTransport
{
	/// <summary>
	/// Deserializes the asset's text as a T, as meFireLoadXmlOnLevelStart does for downloaded
	/// levels; DTDs and external entities are not read.
	/// </summary>
	public static T LoadFromResources<T>(TextAsset asset)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		StringReader reader = new StringReader(asset.text);
		XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };

		T deserializedObject = (T)serializer.Deserialize(XmlReader.Create(reader, settings));

		reader.Close();

		return deserializedObject;
	}

	/// <summary>
	/// Loads the XML file at the Resources path and deserializes it.
	/// </summary>
	public static T Load<T>(string path)
	{
		return LoadFromResources<T>(Resources.Load<TextAsset>(path));
	}
}
