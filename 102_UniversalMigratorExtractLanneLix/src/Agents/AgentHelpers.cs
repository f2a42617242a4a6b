namespace UniversalMigrator.Extract.LanneLix.Agents;

internal static class PersonNameParsing
{
	/// <summary>
	/// The text read as a person's name written in Format.
	/// </summary>
	public static PersonNameParserContext AsPersonName(this ParseValue This, PersonNameFormat Format) => new(This, Format);
}

/// <summary>
/// A text to be read as a person's name in the order of a <see cref="PersonNameFormat"/>.
/// </summary>
internal readonly record struct PersonNameParserContext(ParseValue Input, PersonNameFormat Format)
{
	/// <summary>
	/// The parsed name; a blank text gives an empty name. A format that puts the last name first
	/// reads the first word as the last name when the text has no comma of its own.
	/// </summary>
	public PersonName GetValue()
	{
		var Text = Input.Value;
		if (Format.Order.FirstOrDefault(x => x != PersonNameFields.Prefix) == PersonNameFields.Last && Text.IsNotBlank() && !Text.Contains(','))
		{
			var Words = Text.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			Text = Words.Length == 2 ? $"{Words[0]}, {Words[1]}" : Text;
		}
		return EntityName.ParsePersonName(Text) ?? new();
	}
}
