namespace System;

/// <summary>
/// Which parts of a <see cref="PersonName"/> a format writes.
/// </summary>
[Flags]
public enum PersonNameFields
{
	None = 0,
	Prefix = 1,
	First = 2,
	Middle = 4,
	Last = 8,
	Suffix = 16,
	Last_First_Middle = Last | First | Middle,
	All = Prefix | First | Middle | Last | Suffix,
}

/// <summary>
/// Writes a <see cref="PersonName"/> as text: its parts in Order, joined by spaces, with a comma
/// after the last name when it comes first ("Smith, John"); or only their initials ("JPS").
/// Blank parts and parts not in the fields asked for are left out.
/// </summary>
public record PersonNameFormat
{
	public required ImmutableArray<PersonNameFields> Order { get; init; }

	public bool Initials { get; init; }

	/// <summary>
	/// When reading, a name without a comma is taken in either order, as
	/// <see cref="EntityName.ParsePersonName"/> takes it, rather than in <see cref="Order"/>.
	/// </summary>
	public bool AnyOrder { get; init; }

	public string FormatName(PersonName Name, PersonNameFields Fields = PersonNameFields.All)
	{
		var Parts = new List<(PersonNameFields Field, string Text)>();
		foreach (var Field in Order.Where(x => Fields.HasFlag(x)))
		{
			var Text = Field switch
			{
				PersonNameFields.Prefix => Name.Prefix,
				PersonNameFields.First => Name.First,
				PersonNameFields.Middle => Name.MiddleString(),
				PersonNameFields.Last => Name.Last,
				PersonNameFields.Suffix => Name.Suffix,
				_ => "",
			};
			if (Text.IsNotBlank())
				Parts.Add((Field, Text.Trim()));
		}

		if (Initials)
			return string.Concat(Parts.SelectMany(x => x.Text.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Select(x => char.ToUpperInvariant(x[0])));

		if (Parts.Count > 1 && Parts[0].Field == PersonNameFields.Last)
			return Parts[0].Text + ", " + Parts.Skip(1).Select(x => x.Text).JoinSpace();

		return Parts.Select(x => x.Text).JoinSpace();
	}
}

public static class PersonNameFormats
{
	/// <summary>
	/// "Dr. John Paul Smith Jr."
	/// </summary>
	public static PersonNameFormat FirstMiddleLast { get; } = new()
	{
		Order = [PersonNameFields.Prefix, PersonNameFields.First, PersonNameFields.Middle, PersonNameFields.Last, PersonNameFields.Suffix],
	};

	/// <summary>
	/// "John Paul Smith Jr."
	/// </summary>
	public static PersonNameFormat FirstMiddleLastSuffix { get; } = new()
	{
		Order = [PersonNameFields.First, PersonNameFields.Middle, PersonNameFields.Last, PersonNameFields.Suffix],
	};

	/// <summary>
	/// "Smith, Dr. John Paul Jr."
	/// </summary>
	public static PersonNameFormat LastFirstMiddle { get; } = new()
	{
		Order = [PersonNameFields.Last, PersonNameFields.Prefix, PersonNameFields.First, PersonNameFields.Middle, PersonNameFields.Suffix],
	};

	/// <summary>
	/// "JPS" for John Paul Smith.
	/// </summary>
	public static PersonNameFormat FirstMiddleLastInitials { get; } = new()
	{
		Order = [PersonNameFields.First, PersonNameFields.Middle, PersonNameFields.Last],
		Initials = true,
	};

	/// <summary>
	/// Every part, written as <see cref="FirstMiddleLast"/>; read in either order (see
	/// <see cref="PersonNameFormatExtensions.TryParse"/>).
	/// </summary>
	public static PersonNameFormat All { get; } = new()
	{
		Order = [PersonNameFields.Prefix, PersonNameFields.First, PersonNameFields.Middle, PersonNameFields.Last, PersonNameFields.Suffix],
		AnyOrder = true,
	};
}

public static partial class FormatExtensions
{
	/// <summary>
	/// The name written in Format, e.g. Name.Format().AsString(PersonNameFormats.LastFirstMiddle).
	/// </summary>
	public static string AsString(this FormatValue<PersonName> This, PersonNameFormat Format, PersonNameFields Fields = PersonNameFields.All) => Format.FormatName(This.Value, Fields);
}
