/*
 * Holds the Bing API key for XML serialization: only the AES-encrypted ApiKeyEnc is written out,
 * while ApiKey encrypts and decrypts through EncryptionManager with a fixed pin.
 */
using System.Xml.Serialization;
using BrameVel.Spider.Utils;

namespace BrameVel.BL.BWT
{
	public class BwtKeyHolder
	{
		const string dbaPin = @"bwtPin9876543210";

		[XmlIgnore]
		public string ApiKey
		{
			get => string.IsNullOrEmpty(ApiKeyEnc) ? null : EncryptionManager.DecryptStringAES(ApiKeyEnc, dbaPin);
			set
			{
				if (string.IsNullOrEmpty(value))
					ApiKeyEnc = null;
				else
					ApiKeyEnc = EncryptionManager.EncryptStringAES(value, dbaPin);
			}
		}

		public string ApiKeyEnc { get; set; }
	}
}
