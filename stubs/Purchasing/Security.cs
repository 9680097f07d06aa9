// Stands in for Unity IAP receipt validation (namespace UnityEngine.Purchasing.Security) and the two
// classes its obfuscator generates, GooglePlayTangle and AppleTangle. No key is held: Data() is empty,
// and CrossPlatformValidator.Validate refuses every receipt (IAPSecurityException).
using System;

namespace UnityEngine.Purchasing.Security
{
	public interface IPurchaseReceipt
	{
		string productID { get; }
		string transactionID { get; }
	}

	public class IAPSecurityException : Exception
	{
		public IAPSecurityException() { }
		public IAPSecurityException(string message) : base(message) { }
	}

	public class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
		}

		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			throw new IAPSecurityException("Receipt validation is not available: the receipt is refused.");
		}
	}

	public class GooglePlayTangle
	{
		public static byte[] Data()
		{
			return new byte[0];
		}
	}

	public class AppleTangle
	{
		public static byte[] Data()
		{
			return new byte[0];
		}
	}
}
