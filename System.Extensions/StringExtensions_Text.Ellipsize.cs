namespace System;

public static partial class StringExtensions_Text
{
	/// <summary>
	/// Cuts the string to at most MaxLength characters, one of them "…" where it was cut; e.g.
	/// "abcdef" with 4 gives "abc…" at the end (the default), "…def" at the left and "ab…f" in the
	/// middle.
	/// </summary>
	public static string Ellipsize(this string? This, int MaxLength, EllipsizePosition? Position = default)
	{
		var Value = This ?? "";
		if (Value.Length <= MaxLength)
			return Value;
		if (MaxLength <= 0)
			return "";

		var Kept = MaxLength - 1;
		return Position switch
		{
			EllipsizePosition.Left => "…" + Value[^Kept..],
			EllipsizePosition.Middle => Value[..(Kept - Kept / 2)] + "…" + Value[^(Kept / 2)..],
			_ => Value[..Kept] + "…",
		};
	}

	/// <summary>
	/// As <see cref="Ellipsize"/> with the "…" at the start, so the end of the string is kept.
	/// </summary>
	public static string EllipsizeLeft(this string? This, int MaxLength) => This.Ellipsize(MaxLength, EllipsizePosition.Left);

	/// <summary>
	/// As <see cref="Ellipsize"/> with the "…" in the middle, so the start and the end of the string both stay.
	/// </summary>
	public static string EllipsizeMiddle(this string? This, int MaxLength) => This.Ellipsize(MaxLength, EllipsizePosition.Middle);
}
