using System.Globalization;

namespace storm.controls.planningGrid {
	/// <summary>
	/// Makes the identifier shown for a phonogram (trailer) from its 1-based number.
	/// </summary>
	public static class PhonogramIdentifierHelper {
		
		/// <summary>
		/// Letters when isAlpha (1 = A, 26 = Z, 27 = AA), otherwise the number itself.
		/// </summary>
		public static string GetIdentifier(bool isAlpha, int number) {
			if (!isAlpha || number < 1)
				return number.ToString(CultureInfo.InvariantCulture);
			string identifier = string.Empty;
			for (; number > 0; number = (number - 1) / 26)
				identifier = (char)('A' + (number - 1) % 26) + identifier;
			return identifier;
		}
	}
}
