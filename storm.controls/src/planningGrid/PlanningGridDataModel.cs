/*
 * Immutable value types describe the trailers and fonts of the planning grid, each with value
 * equality and a matching hash so they can be compared or used as keys. TrailerInfo holds one
 * trailer's fields, and TrailerArray copies a sequence of them into a private array that is
 * compared element by element, in order. VirtualFont holds a font whose attributes may be left
 * unset. Join overlays one VirtualFont onto another, and MakeRealFont turns a fully specified one
 * into a System.Drawing Font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Wintellect.PowerCollections;

namespace storm.controls.planningGrid {
	/// <summary>
	/// Struct of information on a trailer.
	/// </summary>
	public struct TrailerInfo {
		
		public readonly int Id;
		public readonly int? Version;
		public readonly bool? Released;
		public readonly bool Bonus;
		public readonly int PlacementNum;
		public readonly int ReferenceItemNumber;
		private readonly bool _isAlphaInd;
		
		public TrailerInfo(int id, int? version, bool? released, bool bonus, int placement, int ReferenceItemNumber, bool alpha) {
			Id = id;
			Version = version;
			Released = released;
			Bonus = bonus;
			PlacementNum = placement;
			this.ReferenceItemNumber = ReferenceItemNumber;
            _isAlphaInd = alpha;
		}
		
		/// <summary>
		/// Compares every field except _isAlphaInd, so two infos that differ only in that flag are
		/// equal.
		/// </summary>
		public static bool operator ==(TrailerInfo a, TrailerInfo b) {
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			return
				a.Id == b.Id
				&& a.Version == b.Version
				&& a.Released == b.Released
				&& a.Bonus == b.Bonus
				&& a.PlacementNum == b.PlacementNum
				&& a.ReferenceItemNumber == b.ReferenceItemNumber;
		}
		
		public static bool operator !=(TrailerInfo a, TrailerInfo b) {
			return !(a == b);
		}
		
		public override bool Equals(object obj) {
			return obj is TrailerInfo && (TrailerInfo)obj == this;
		}
		
		public override int GetHashCode() {
			// Hashes only Id, Released, Version and Bonus. All of these are compared by ==, so
			// equal infos still get equal hashes. Each nullable case, including null, maps to its
			// own constant before shifting.
			int relHash = Released.HasValue ? (Released.Value ? 221763 : 93862) : 94372;
			int verHash = Version.HasValue ? Version.Value : 293872;
			int bonHash = Bonus ? 9837453 : 412985;
			return
				Id
				^ relHash << 8 ^ relHash >> 24
				^ verHash << 16 ^ verHash >> 16 
				^ bonHash << 24 ^ bonHash >> 8 
				^ 39847298;
		}
		
		/// <summary>
		/// Returns a string identifier to use on this trailer.
		/// </summary>
		/// <returns>A string containing the trailer's phonogram identifier.</returns>
		public string GetIdentifier() {
			// The identifier is built from Id + 1, so an Id of 0 yields the identifier for 1.
			return PhonogramIdentifierHelper.GetIdentifier(this._isAlphaInd, this.Id + 1);
		}
		
	}
	
	/// <summary>
	/// An immutable array of trailer informations.
	/// </summary>
	public class TrailerArray : IEnumerable<TrailerInfo> {
		
		private readonly TrailerInfo[] trailers;
		
		public TrailerArray(IEnumerable<TrailerInfo> trailers) {
			// Copies the input, so later changes to the source sequence do not reach this array.
			this.trailers = new List<TrailerInfo>(trailers).ToArray();
		}
		
		public static bool operator ==(TrailerArray a, TrailerArray b) {
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			// Equality is order-sensitive, so arrays holding the same trailers in a different
			// order are unequal.
			if (a.trailers.Length != b.trailers.Length) return false;
			for (int i = 0; i < a.trailers.Length; i++)
				if (a.trailers[i] != b.trailers[i])
					return false;
			return true;
		}
		
		public static bool operator !=(TrailerArray a, TrailerArray b) {
			return !(a == b);
		}
		
		public override bool Equals(object obj) {
			if (!(obj is TrailerArray)) return false;
			return this == (TrailerArray)obj;
		}
		
		/// <summary>
		/// The hash is computed on first request and then cached. This works because trailers is
		/// never changed after construction.
		/// </summary>
		private int hash;
		private bool needHash = true;
		public override int GetHashCode() {
			if (needHash) {
				needHash = false;
				hash = 0;
				foreach (TrailerInfo trailer in trailers)
					hash = hash >> 2 ^ hash << 30 ^ trailer.GetHashCode() ^ 529385729;
			}
			return hash;
		}
		
		public int Count { get { return trailers.Length; } }
		
		#region IEnumerable<TrailerInfo> Members
		
		public IEnumerator<TrailerInfo> GetEnumerator() {
			return ((IEnumerable<TrailerInfo>)trailers).GetEnumerator();
		}
		
		#endregion
		
		#region IEnumerable Members
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		
		#endregion
	}
	
	public sealed class VirtualFont {
		
		public static readonly VirtualFont Default = new VirtualFont(null, null, null, null, null); // Needs definition after the others...
		
		/// <summary>
		/// Read at each call of DefaultFont and GetDefaultFont, so a change affects only fonts
		/// built afterwards.
		/// </summary>
		public static float DefaultFontSize = SystemFonts.DefaultFont.Size;
		
		public readonly string Family;
		public readonly float? Size;
		public readonly bool? Bold;
		public readonly bool? Italic;
		public readonly bool? Underline;
		
		public VirtualFont(string family, float? size, bool? bold, bool? italic, bool? underline) {
			this.Family = family;
			this.Size = size;
			this.Bold = bold;
			this.Italic = italic;
			this.Underline = underline;
		}
		
		/// <summary>
		/// Values set in otherFont win, and unset ones fall back to this font's. For example,
		/// {Arial, 9, Bold false} joined with {null, null, Bold true} gives Arial 9 bold. Neither
		/// font is changed.
		/// </summary>
		public VirtualFont Join(VirtualFont otherFont) {
			return new VirtualFont(
				otherFont.Family == null ? Family : otherFont.Family,
				otherFont.Size.HasValue ? otherFont.Size : Size,
				otherFont.Bold.HasValue ? otherFont.Bold : Bold,
				otherFont.Italic.HasValue ? otherFont.Italic : Italic,
				otherFont.Underline.HasValue ? otherFont.Underline : Underline
			);
		}
		
		/// <summary>
		/// Every attribute must be set, because Size.Value, Bold.Value, Italic.Value and
		/// Underline.Value throw InvalidOperationException when null. Joining onto GetDefaultFont()
		/// first supplies them all.
		/// </summary>
		public Font MakeRealFont() {
			FontStyle style = FontStyle.Regular;
			if (Bold.Value)
				style |= FontStyle.Bold;
			if (Italic.Value)
				style |= FontStyle.Italic;
			if (Underline.Value)
				style |= FontStyle.Underline;
			
			return new Font(Family, Size.Value, style);
		}
		
		public static Font DefaultFont() {
			return new Font(SystemFonts.DefaultFont.FontFamily, DefaultFontSize);
		}
		
		public static VirtualFont GetDefaultFont() {
			Font realFont = DefaultFont();
			return new VirtualFont(realFont.FontFamily.Name, realFont.Size, realFont.Bold, realFont.Italic, realFont.Underline);
		}
		
		public static bool operator ==(VirtualFont a, VirtualFont b) {
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			return
				a.Family == b.Family
				&& a.Size == b.Size
				&& a.Bold == b.Bold
				&& a.Italic == b.Italic
				&& a.Underline == b.Underline;
		}
		
		public static bool operator !=(VirtualFont a, VirtualFont b) {
			return !(a == b);
		}
		
		public override bool Equals(object obj) {
			return obj is VirtualFont && (VirtualFont)obj == this;
		}
		
		/// <summary>
		/// Each attribute, or a distinct constant when it is null, is folded into the running hash
		/// by shifting and XOR, so the order of the attributes matters.
		/// </summary>
		public override int GetHashCode() {
			List<int> nums = new List<int>();
			nums.Add(Family == null ? 9834574 : Family.GetHashCode());
			nums.Add(Size == null ? 872983 : Size.GetHashCode());
			nums.Add(Bold == null ? 5298742 : Bold.GetHashCode());
			nums.Add(Italic == null ? 923421 : Italic.GetHashCode());
			nums.Add(Underline == null ? 395872 : Underline.GetHashCode());
			int hash = 8572351;
			foreach (int num in nums) {
				hash = hash >> 2 ^ hash << 30;
				hash ^= num;
			}
			return hash;
		} 
	}
}
