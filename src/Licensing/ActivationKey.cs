/*
 * Wraps a signature byte array and converts it to and from colon-separated hex text, e.g. {0x0A,
 * 0xFF} to "0A:FF" and back. Equality and hashing compare the byte content, so two keys parsed
 * from the same text are equal even when they are different objects. LoadSignature hands out a
 * copy, so callers cannot change the stored bytes through it.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Renrivan.Licensing {
	public sealed class ActivationKey : IEquatable<ActivationKey> {
		private byte[] _signature;

		/// <summary>
		/// The array is stored as given, not copied, so the caller must not change it afterwards.
		/// </summary>
		internal ActivationKey(byte[] signature) {
			if (signature == null) {
				throw new ArgumentNullException("signature");
			}

			_signature = signature;
		}

		internal byte[] LoadSignature() {
			var numArray = new byte[_signature.Length];
			Array.Copy(_signature, numArray, numArray.Length);

			return numArray;
		}

		public static ActivationKey Parse(string value) {
			if (String.IsNullOrEmpty(value)) {
				throw new ArgumentNullException("value");
			}

			// Each colon-separated part becomes one byte: "a:ff" gives {0x0A, 0xFF}. An empty
			// part, as in "0A::FF", throws FormatException, and a part above FF throws
			// OverflowException.
			string[] values = value.Split(':');
			var newSignature = new byte[values.Length];

			for (int i = 0; i < values.Length; i++) {
				newSignature[i] = Byte.Parse(values[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}

			return new ActivationKey(newSignature);
		}

		public override string ToString() {
			var values = new string[_signature.Length];

			for (int i = 0; i < values.Length; i++) {
				// Always two uppercase digits, so ToString output parses back to equal bytes.
				values[i] = _signature[i].ToString("X2", CultureInfo.InvariantCulture);
			}

			return String.Join(":", values);
		}

		public static bool operator ==(ActivationKey left, ActivationKey right) {
			if (ReferenceEquals(left, null)) {
				return ReferenceEquals(right, null);
			}

			if (ReferenceEquals(right, null)) {
				return ReferenceEquals(left, null);
			}

			return left.Equals(right);
		}

		public static bool operator !=(ActivationKey left, ActivationKey right) {
			return (left == right) == false;
		}

		public bool Equals(ActivationKey other) {
			if (other == null) {
				return false;
			}

			// Compares the lengths first and then each byte; a null argument gives false.
			if (_signature.Length != other._signature.Length) {
				return false;
			}

			for (int i = 0; i < _signature.Length; i++) {
				if (_signature[i] != other._signature[i]) {
					return false;
				}
			}

			return true;
		}

		public override bool Equals(object obj) {
			return Equals(obj as ActivationKey);
		}

		/// <summary>
		/// Shift counts wrap at 32, so byte i lands on the same bits as byte i - 4; equal keys still
		/// hash equally.
		/// </summary>
		public override int GetHashCode() {
			int result = 0;

			for (int i = 0; i < _signature.Length; i++) {
				// Example: bytes {0x01, 0x02} give 0x01 ^ 0x0200 = 0x0201.
				result ^= (_signature[i] << (i * 8));
			}

			return result;
		}
	}
}
