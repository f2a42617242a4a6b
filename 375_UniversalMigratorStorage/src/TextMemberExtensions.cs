namespace UniversalMigrator.Storage;

public static class TextMemberExtensions
{
	/// <summary>
	/// <see cref="TextMember.FromText"/> called on the text, e.g. Description = Input.Notes.FromText().
	/// </summary>
	public static TextMember FromText(this string? Input) => TextMember.FromText(Input);
}
