/*
 * Matter folder templates, each a string of token placeholders. JoinPathWindows puts its items on
 * separate folder levels, while Frame.AggregateId merges tokens into a single level. The templates
 * therefore differ both in token order and in nesting depth.
 */
using StringTokenFormatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder;

public static class MatterPathTemplates
{
	/// <summary>
	/// Joins no segments, giving an empty template.
	/// </summary>
	public static string Root { get; } = StringExtensions_Join.JoinPathWindows<string>(Array.Empty<string>());

	/// <summary>
	/// Three levels: opening year-month, contact name, then the matter reference. The Subject
	/// variants put the subject, or both values in the named order, at the last level.
	/// </summary>
	public static string StatusContactNumber { get; } = StringExtensions_Join.JoinPathWindows<string>([
		PathTemplates.FormatTokenName(TokenNames.MTR_STATUS_DATE_OPENED_YYYY_MM),
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		PathTemplates.FormatTokenName(TokenNames.MTR_REF),
	]);

	public static string StatusContactSubject { get; } = StringExtensions_Join.JoinPathWindows<string>([
		PathTemplates.FormatTokenName(TokenNames.MTR_STATUS_DATE_OPENED_YYYY_MM),
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		PathTemplates.FormatTokenName(TokenNames.MTR_SUBJECT),
	]);

	public static string StatusContactNumberSubject { get; } = StringExtensions_Join.JoinPathWindows<string>([
		PathTemplates.FormatTokenName(TokenNames.MTR_STATUS_DATE_OPENED_YYYY_MM),
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		Frame.AggregateId([
			PathTemplates.FormatTokenName(TokenNames.MTR_REF),
			PathTemplates.FormatTokenName(TokenNames.MTR_SUBJECT),
		]),
	]);

	public static string StatusContactSubjectNumber { get; } = StringExtensions_Join.JoinPathWindows<string>([
		PathTemplates.FormatTokenName(TokenNames.MTR_STATUS_DATE_OPENED_YYYY_MM),
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		Frame.AggregateId([
			PathTemplates.FormatTokenName(TokenNames.MTR_SUBJECT),
			PathTemplates.FormatTokenName(TokenNames.MTR_REF),
		]),
	]);

	/// <summary>
	/// The non-V2 forms put the contact and matter values into one aggregated folder name. Their
	/// _V2 counterparts give the contact name its own level and put the matter values beneath it.
	/// </summary>
	public static string ContactMatterReferenceCode { get; } = Frame.AggregateId([
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		PathTemplates.FormatTokenName(TokenNames.MTR_REF)
	]);

	public static string ContactMatterReferenceCode_V2 { get; } = StringExtensions_Join.JoinPathWindows<string>([
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		PathTemplates.FormatTokenName(TokenNames.MTR_REF)
	]);

	public static string ContactMatterSubjectMatterReferenceCode { get; } = Frame.AggregateId([
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		PathTemplates.FormatTokenName(TokenNames.MTR_SUBJECT),
		PathTemplates.FormatTokenName(TokenNames.MTR_REF)
	]);

	public static string ContactMatterReferenceCodeMatterSubject { get; } = Frame.AggregateId([
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		PathTemplates.FormatTokenName(TokenNames.MTR_REF),
		PathTemplates.FormatTokenName(TokenNames.MTR_SUBJECT)
	]);

	public static string ContactMatterReferenceCodeMatterSubject_V2 { get; } = StringExtensions_Join.JoinPathWindows<string>(
		[
			PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
			Frame.AggregateId([
				PathTemplates.FormatTokenName(TokenNames.MTR_REF),
				PathTemplates.FormatTokenName(TokenNames.MTR_SUBJECT)
			])
		]);

	public static string ContactMatterSubjectMatterReferenceCode_V2 { get; } = StringExtensions_Join.JoinPathWindows<string>(
		[
			PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
			Frame.AggregateId([
				PathTemplates.FormatTokenName(TokenNames.MTR_SUBJECT),
				PathTemplates.FormatTokenName(TokenNames.MTR_REF)
			])
		]);

	/// <summary>
	/// The first level combines the MTR_MATTERS_NAME token with the contact name, and the second
	/// combines the reference and the subject.
	/// </summary>
	public static string ContactNameReferenceCodeMatterNameReferenceCode { get; } = StringExtensions_Join.JoinPathWindows<string>([
		Frame.AggregateId([
			PathTemplates.FormatTokenName(TokenNames.MTR_MATTERS_NAME),
			PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		]),
		Frame.AggregateId([
			PathTemplates.FormatTokenName(TokenNames.MTR_REF),
			PathTemplates.FormatTokenName(TokenNames.MTR_SUBJECT)
		])
	]);

	/// <summary>
	/// Default is the two-level form: a contact name folder, then one folder holding the reference
	/// followed by the subject.
	/// </summary>
	public static string Default => ContactMatterReferenceCodeMatterSubject_V2;
}
