namespace UniversalMigrator.Storage;

public static class TextMemberExtensions
{
	/// <summary>
	/// <see cref="TextMember.FromText"/> called on the text, e.g. Description = Input.Notes.FromText().
	/// </summary>
	public static TextMember FromText(this string? Input) => TextMember.FromText(Input);

	/// <summary>
	/// <see cref="TextMember.FromHtml"/> called on the HTML, e.g. Description = Input.Notes.FromHtml().
	/// </summary>
	public static TextMember FromHtml(this string? Input) => TextMember.FromHtml(Input);
}
