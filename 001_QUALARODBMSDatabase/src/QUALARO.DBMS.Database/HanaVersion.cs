/*
 * Parses, prints, compares and hashes HANA version strings. A compiled regex with two alternative
 * layouts extracts six numeric parts, and the private constructor turns them into bytes and a
 * long. Parse throws and TryParse returns false on input that does not match. Equality and
 * comparison check the same six parts, so two instances with equal parts are equal and compare as
 * 0.
 */
using System;
using System.Text.RegularExpressions;

namespace QUALARO.DBMS.Database {
	public class HanaVersion : IComparable<HanaVersion>, IEquatable<HanaVersion> {
		private static readonly Regex VersionPattern;

		static HanaVersion() {
			// First layout: 2.00.045.00.123 gives major 2, minor 00, SPS 04, SPS revision 5, patch
			// 00, build 123. Second layout: 10.00.0124 05-678 gives major 10, minor 00, SPS 012,
			// revision 4, patch 05, build 678. The pattern is not anchored, so a version inside
			// longer text also matches.
			string mainPattern = @"(?<major>\d)\.(?<minor>\d\d)\.(?<sps>\d\d)(?<spsrev>\d)\.(?<patch>\d\d)\.(?<build>\d+)" +
								 @"|(?<major>\d\d)\.(?<minor>\d\d)\.(?<sps>\d\d\d)(?<spsrev>\d) (?<patch>\d\d)-(?<build>\d+)";

			VersionPattern = new Regex(mainPattern, RegexOptions.Compiled);
		}

		public byte Major { get; }

		public byte Minor { get; }

		public byte Sps { get; }

		public byte SpsRevision { get; }

		/// <summary>
		/// Reads the SPS and its revision digit as one number, so SPS 04 with revision 5 gives 45.
		/// </summary>
		public short RevisionNumber => (short)(Sps * 10 + SpsRevision);

		public byte Patch { get; }

		public long BuildId { get; }

		/// <summary>
		/// The parts arrive as digit strings from the regex groups; byte.Parse throws
		/// OverflowException for any part above 255.
		/// </summary>
		private HanaVersion(string major, string minor, string sps, string spsrev, string patch, string build) {
			Major = byte.Parse(major);
			Minor = byte.Parse(minor);
			Sps = byte.Parse(sps);
			SpsRevision = byte.Parse(spsrev);
			Patch = byte.Parse(patch);
			BuildId = long.Parse(build);
		}

		public static HanaVersion Parse(string s) {
			var m = VersionPattern.Match(s ?? throw new ArgumentNullException(nameof(s)));
			if (!m.Success) {
				throw new FormatException($"\"{s}\" is not a known HANA version format");
			}

			return new HanaVersion(m.Groups["major"].Value, m.Groups["minor"].Value, m.Groups["sps"].Value,
				m.Groups["spsrev"].Value, m.Groups["patch"].Value, m.Groups["build"].Value);
		}

		public static bool TryParse(string s, out HanaVersion version) {
			version = null;

			if (s == null) {
				return false;
			}

			var m = VersionPattern.Match(s);
			if (!m.Success) {
				return false;
			}

			version = new HanaVersion(m.Groups["major"].Value, m.Groups["minor"].Value, m.Groups["sps"].Value,
				m.Groups["spsrev"].Value, m.Groups["patch"].Value, m.Groups["build"].Value);
			return true;
		}

		public override string ToString() {
			// Always prints the first layout, so 10.00.0124 05-678 comes out as 10.00.124.05.678.
			return $"{Major}.{Minor:00}.{Sps:00}{SpsRevision}.{Patch:00}.{BuildId}";
		}

		public override bool Equals(object obj) {
			if (ReferenceEquals(null, obj)) {
				return false;
			}

			if (ReferenceEquals(this, obj)) {
				return true;
			}

			// The exact type check means a subclass instance is never equal to a base instance.
			if (obj.GetType() != this.GetType()) {
				return false;
			}

			return Equals((HanaVersion)obj);
		}

		public override int GetHashCode() {
			unchecked {
				var hashCode = Major.GetHashCode();
				hashCode = (hashCode * 397) ^ Minor.GetHashCode();
				hashCode = (hashCode * 397) ^ Sps.GetHashCode();
				hashCode = (hashCode * 397) ^ SpsRevision.GetHashCode();
				hashCode = (hashCode * 397) ^ Patch.GetHashCode();
				hashCode = (hashCode * 397) ^ BuildId.GetHashCode();
				return hashCode;
			}
		}

		public int CompareTo(HanaVersion other) {
			if (ReferenceEquals(this, other)) return 0;
			// Null sorts before any version.
			if (other == null) return 1;

			// Parts are compared from most to least significant, and the first difference decides.
			int major = Major.CompareTo(other.Major);
			if (major != 0) return major;

			int minor = Minor.CompareTo(other.Minor);
			if (minor != 0) return minor;

			int sps = Sps.CompareTo(other.Sps);
			if (sps != 0) return sps;

			int spsrev = SpsRevision.CompareTo(other.SpsRevision);
			if (spsrev != 0) return spsrev;

			int patch = Patch.CompareTo(other.Patch);
			if (patch != 0) return patch;

			return BuildId.CompareTo(other.BuildId);
		}

		public bool Equals(HanaVersion other) {
			if (other == null) {
				return false;
			}

			if (ReferenceEquals(this, other)) {
				return true;
			}

			return Major == other.Major && Minor == other.Minor && Sps == other.Sps && 
				SpsRevision == other.SpsRevision && Patch == other.Patch && BuildId == other.BuildId;
		}
	}
}
