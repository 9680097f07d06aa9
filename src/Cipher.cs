using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Serializes an object to XML text and encrypts text for the encrypted save. No cipher is written
/// here: Encrypt refuses.
/// </summary>
public static class Cipher
{
	public static string SerializeObject<T>(T obj)
	{
		XmlSerializer xs = new XmlSerializer(typeof(T));
		StringWriter writer = new StringWriter();
		xs.Serialize(writer, obj);
		return writer.ToString();
	}

	public static string Encrypt(string text)
	{
		throw new NotSupportedException("Cipher.Encrypt: no cipher");
	}
}
