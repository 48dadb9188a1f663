using System;
using UnityEngine;

namespace BridaFen.DownloadModule {
	/// <summary>
	/// What a downloaded file is cached by: its CRC, its content hash and its version.
	/// Comparing with a number compares the CRC of a checksum without version.
	/// </summary>
	public struct Checksum : IEquatable<Checksum> {
		public uint crc;
		public Hash128 hash;
		public int version;

		public static implicit operator Checksum (uint crc) {
			return new Checksum { crc = crc };
		}

		public static explicit operator Checksum (Hash128 hash) {
			return new Checksum { hash = hash };
		}

		public static bool operator == (Checksum checksum, uint crc) {
			return checksum.crc == crc && checksum.version == 0;
		}

		public static bool operator != (Checksum checksum, uint crc) {
			return !(checksum == crc);
		}

		public bool Equals (Checksum other) {
			return crc == other.crc && hash == other.hash && version == other.version;
		}

		public override bool Equals (object obj) {
			return obj is Checksum && Equals ((Checksum)obj);
		}

		public override int GetHashCode () {
			return HashCode.Combine (crc, hash, version);
		}

		public override string ToString () {
			return string.Format ("{0:x8}-{1}-{2}", crc, hash, version);
		}
	}
}
