/*
 * Represents a license key as 30 values from 0 to 31, each an index into a 32-character alphabet,
 * and writes it as six dash-separated blocks of five characters. Keys come from random bytes
 * through NewKey or from text through Parse, and both paths end in the constructor. The
 * constructor reduces every byte into the alphabet's range so that ToString can index the alphabet
 * directly. Equality and hashing use the stored values, so a parsed key equals the key whose
 * ToString produced the text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Renrivan.Licensing {
	public sealed class LicenseKey : IEquatable<LicenseKey> {
		private const Int32 KeyLength = 30;
		private const Int32 BlockLength = 5;

		private Byte[] _key;
		/// <summary>
		/// The alphabet has 32 characters, so each value fits in five bits. Parse looks characters
		/// up by exact match, so lowercase text is rejected.
		/// </summary>
		private static readonly Char[] KeyValues = {
			'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'M', 'N', 'P', 'Q', 'R', 'S', 'T',
			'U', 'V', 'W', 'X', 'Y', 'Z', '2', '3', '4', '5', '6', '7', '8', '9'
		};

		/// <summary>
		/// Copies the input so later changes to the caller's array cannot alter the key, then takes
		/// each byte modulo 32; for example, 200 becomes 8, which is shown as 'I'.
		/// </summary>
		internal LicenseKey(Byte[] value) {
			if (value == null)
				throw new ArgumentNullException("value");
			if (value.Length != KeyLength)
				throw new ArgumentException("Invalid key.", "value");
			Byte[] key = new Byte[KeyLength];
			Array.Copy(value, key, KeyLength);
			for (Int32 i = 0; i < key.Length; i++)
				key[i] = (Byte) (key[i] % KeyValues.Length);
			_key = key;
		}

		public static LicenseKey NewKey() {
			Byte[] key = new Byte[KeyLength];
			RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
			rng.GetBytes(key);
			return new LicenseKey(key);
		}

		/// <summary>
		/// Expects exactly 30 / 5 = 6 blocks of five alphabet characters, such as
		/// "ABCDE-FGHJK-MNPQR-STUVW-XYZ23-45678". Any other shape or character throws
		/// ArgumentException, and null or empty text throws ArgumentNullException.
		/// </summary>
		public static LicenseKey Parse(String value) {
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");
			String[] blocks = value.Split('-');
			if (blocks.Length != KeyLength / BlockLength)
				throw new ArgumentException("Invalid key.", "value");
			Byte[] key = new Byte[KeyLength];
			for (Int32 i = 0; i < blocks.Length; i++) {
				if (blocks[i].Length != BlockLength)
					throw new ArgumentException("Invalid key.", "value");
				for (Int32 j = 0; j < BlockLength; j++) {
					Int32 keyValue = Array.IndexOf(KeyValues, blocks[i][j]);
					if (keyValue < 0)
						throw new ArgumentException("Invalid key.", "value");
					key[i * BlockLength + j] = (Byte) keyValue;
				}
			}
			return new LicenseKey(key);
		}

		public override String ToString() {
			String[] blocks = new String[KeyLength / BlockLength];
			for (Int32 i = 0; i < blocks.Length; i++) {
				Char[] block = new Char[BlockLength];
				for (Int32 j = 0; j < BlockLength; j++) {
					Byte keyValue = _key[i * BlockLength + j];
					block[j] = KeyValues[keyValue];
				}
				blocks[i] = new String(block);
			}
			return String.Join("-", blocks);
		}

		/// <summary>
		/// Checks for null on either side before calling Equals, so two null references compare
		/// equal.
		/// </summary>
		public static Boolean operator ==(LicenseKey left, LicenseKey right) {
			if (ReferenceEquals(left, null))
				return ReferenceEquals(right, null);
			if (ReferenceEquals(right, null))
				return ReferenceEquals(left, null);
			return left.Equals(right);
		}
		public static Boolean operator !=(LicenseKey left, LicenseKey right) {
			return !(left == right);
		}

		public Boolean Equals(LicenseKey other) {
			if (other == null)
				return false;
			for (Int32 i = 0; i < KeyLength; i++) {
				if (_key[i] != other._key[i])
					return false;
			}
			return true;
		}
		public override Boolean Equals(Object obj) {
			return Equals(obj as LicenseKey);
		}

		public override Int32 GetHashCode() {
			Int32 hashCode = 0x00;
			// The base-2 logarithm of 30 rounds up to 5, the bit width of one value, so each value
			// is shifted five bits further than the one before it.
			Int32 shiftSize = (Int32) Math.Ceiling(Math.Log(KeyLength, 2D));
			for (Int32 i = 0; i < KeyLength; i++)
				hashCode ^= _key[i] << i * shiftSize;
			return hashCode;
		}
	}
}
