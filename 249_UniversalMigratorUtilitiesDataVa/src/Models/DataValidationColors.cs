using System.Collections.Frozen;
using System.Windows.Media;

namespace UniversalMigrator.Utilities.DataValidation.Wpf.Models;

/// <summary>
/// Fixed segment-label colors for the data validation summary chart.
/// </summary>
internal static class DataValidationColors
{
	private static readonly Color Red = Color.FromRgb(0xC0, 0x39, 0x2B);
	private static readonly Color Blue = Color.FromRgb(0x24, 0x71, 0xA3);
	private static readonly Color Orange = Color.FromRgb(0xE6, 0x7E, 0x22);
	private static readonly Color Green = Color.FromRgb(0x1E, 0x84, 0x49);
	private static readonly Color Purple = Color.FromRgb(0x7D, 0x3C, 0x98);
	private static readonly Color Teal = Color.FromRgb(0x14, 0x8F, 0x77);
	private static readonly Color Olive = Color.FromRgb(0xB7, 0x95, 0x0B);
	private static readonly Color Pink = Color.FromRgb(0xC2, 0x18, 0x5B);
	private static readonly Color Slate = Color.FromRgb(0x5D, 0x6D, 0x7E);
	private static readonly Color DarkBlue = Color.FromRgb(0x1A, 0x52, 0x76);
	private static readonly Color Brown = Color.FromRgb(0xA0, 0x40, 0x00);
	private static readonly Color DarkTeal = Color.FromRgb(0x11, 0x7A, 0x65);
	private static readonly Color DarkPurple = Color.FromRgb(0x6C, 0x34, 0x83);
	private static readonly Color Navy = Color.FromRgb(0x1B, 0x4F, 0x72);
	private static readonly Color DarkRed = Color.FromRgb(0x92, 0x2B, 0x21);
	private static readonly Color DarkGreen = Color.FromRgb(0x19, 0x6F, 0x3D);
	private static readonly Color Maroon = Color.FromRgb(0x7B, 0x24, 0x1C);
	private static readonly Color Eggplant = Color.FromRgb(0x4A, 0x23, 0x5A);
	private static readonly Color DeepTeal = Color.FromRgb(0x0E, 0x66, 0x55);
	private static readonly Color Bronze = Color.FromRgb(0x78, 0x4B, 0x12);
	private static readonly Color SteelBlue = Color.FromRgb(0x1F, 0x61, 0x8D);
	private static readonly Color DarkBrown = Color.FromRgb(0x6E, 0x2C, 0x00);
	private static readonly Color Charcoal = Color.FromRgb(0x4D, 0x56, 0x56);
	private static readonly Color Gold = Color.FromRgb(0x7D, 0x66, 0x08);
	private static readonly Color Black = Color.FromRgb(0x00, 0x00, 0x00);
	private static readonly Color Grey = Color.FromRgb(0x7F, 0x8C, 0x8D);

	/// <summary>
	/// Distinct fallback colors, used by <see cref="ColorFor(string,ref int)"/> for segment labels
	/// without an explicit mapping.
	/// </summary>
	public static IReadOnlyList<Color> Palette { get; } =
	[
		Blue, Purple, Teal, Olive, Pink, Slate, DarkBlue, Brown, DarkTeal,
		DarkPurple, Navy, DarkRed, DarkGreen, Maroon, Eggplant, DeepTeal, Bronze,
		SteelBlue, DarkBrown, Charcoal
	];

	/// <summary>
	/// Case-sensitive segment label to color mapping.
	/// </summary>
	private static readonly FrozenDictionary<string, Color> SegmentColors = new Dictionary<string, Color>(StringComparer.Ordinal)
	{
		["Client"] = Green,
		["Non-Client"] = Grey,
		["Has No Client"] = Red,
		["Has a Client"] = Green,
		["No Name"] = Red,
		["Duplicate Name"] = Orange,
		["Unique Name"] = Green,
		["Shared Parent+Folder+Name+Extension"] = Red,
		["Unique Parent+Folder+Name+Extension"] = Green,
		["Not in a Folder"] = Orange,
		["In a Folder"] = Green,
		["Has a Name"] = Green,
		["(NONE)"] = Red,
		["No Content"] = Red,
		["Has Content"] = Green,
		["Mismatch"] = Red,
		["Match"] = Green,
		["Shared Path"] = Orange,
		["Unique Path"] = Green,
		["Negative"] = Red,
		["Zero"] = Black,
		["Positive"] = Gold,
		["Billed"] = Black,
		["Billable"] = Gold,
		["Unbillable"] = Grey,
		["Active"] = Green,
		["Archived"] = Orange,
		["Prospective"] = Grey,
		["Deleted"] = Black,
		["Purged"] = Red,
		["Missing"] = Red,
		["Shared"] = Orange,
		["Unique"] = Green,
		["Globally Unique"] = Green,
		["Shared Within a Client"] = Orange,
		["Shared Between Multiple Clients"] = Grey
	}.ToFrozenDictionary(StringComparer.Ordinal);

	/// <summary>
	/// Returns the palette color at <paramref name="Index"/>; beyond the fixed palette it falls
	/// back to an evenly spaced hue scheme.
	/// </summary>
	public static Color ColorAt(int Index)
	{
		// Indices inside the fixed palette always get the curated colors; only later indices fall
		// through to generated hues.
		if (Index < Palette.Count)
			return Palette[Index];

		// A step of 47 degrees spreads hues apart so consecutive fallbacks differ visibly. For
		// example, index 20 gives 940 % 360 = 220 degrees.
		return ColorFromHue(Index * 47 % 360);
	}

	/// <summary>
	/// Returns the color for a known segment label, falling back to (and consuming) the next
	/// fallback slot for labels that have no mapping.
	/// </summary>
	public static Color ColorFor(string Segment, ref int UnlabeledIndex)
	{
		// Lookup is ordinal, so a label must match its key's exact case and spacing to get the
		// mapped color. "client" falls back.
		if (SegmentColors.TryGetValue(Segment, out Color Color))
			return Color;

		// Only unmapped labels advance the caller's counter. Mapped labels never use up a fallback
		// slot, so fallback colors stay in sequence across a chart.
		Color Fallback = ColorAt(UnlabeledIndex);
		UnlabeledIndex++;

		return Fallback;
	}

	/// <summary>
	/// Wraps <paramref name="Color"/> in a frozen solid brush.
	/// </summary>
	public static SolidColorBrush Brush(Color Color)
	{
		// A frozen brush is read-only and can be shared across threads and elements without change
		// notifications.
		SolidColorBrush Brush = new(Color);
		Brush.Freeze();

		return Brush;
	}

	/// <summary>
	/// Builds a fully saturated color for <paramref name="Hue"/>, given in degrees, 0-360.
	/// </summary>
	private static Color ColorFromHue(int Hue)
	{
		const int Max = 255;
		// Each 60-degree sector is one edge of the RGB hue hexagon. Fraction is the position
		// within that sector, from 0 to 1.
		double Sector = Hue / 60d;
		double Fraction = Sector - Math.Floor(Sector);
		// For hue 220, Sector is 3.67 and Fraction is 0.67, so Rising = 170 and Falling = 85. Case
		// 3 then yields RGB(0, 85, 255).
		byte Rising = (byte)Math.Round(Max * Fraction);
		byte Falling = (byte)Math.Round(Max * (1 - Fraction));

		// The modulo maps hue 360 (sector 6) back to sector 0, so 360 and 0 both give pure red.
		return ((int)Sector % 6) switch
		{
			0 => Color.FromRgb(Max, Rising, 0),
			1 => Color.FromRgb(Falling, Max, 0),
			2 => Color.FromRgb(0, Max, Rising),
			3 => Color.FromRgb(0, Falling, Max),
			4 => Color.FromRgb(Rising, 0, Max),
			_ => Color.FromRgb(Max, 0, Falling)
		};
	}
}
