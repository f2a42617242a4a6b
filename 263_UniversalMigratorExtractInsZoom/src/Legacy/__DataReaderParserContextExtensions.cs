using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// This contains the data reader parser context extensions.
/// </summary>
internal static class __DataReaderParserContextExtensions
{
	/// <summary>
	/// Gets the updated at timestamp.
	/// </summary>
	public static DateTime? Updated_At(this DataReaderParserContext This, string @Column = "update_ts")
	{
		// The parsed timestamp goes through OldIsNull before it is returned, and a missing value
		// comes back as null.
		return This.TryParseDateTime(@Column).OldIsNull();
	}
	/// <summary>
	/// Gets the updated by.
	/// </summary>
	public static string? Updated_By(this DataReaderParserContext This, string @Column = "updated_by")
	{
		return This.TryParseString(@Column);
	}
	/// <summary>
	/// Gets the created at timestamp.
	/// </summary>
	public static DateTime? Created_At(this DataReaderParserContext This, string @Column = "created_ts")
	{
		// Uses the same OldIsNull step as Updated_At, so creation and update stamps are handled
		// alike.
		return This.TryParseDateTime(@Column).OldIsNull();
	}
	/// <summary>
	/// Gets the created by.
	/// </summary>
	public static string? Created_By(this DataReaderParserContext This, string @Column = "created_by")
	{
		return This.TryParseString(@Column);
	}
	/// <summary>
	/// Gets the firm id.
	/// </summary>
	public static string? Firm_Id(this DataReaderParserContext This, string @Column = "firm_id") => This.TryParseString(@Column);
	/// <summary>
	/// Gets the id.
	/// </summary>
	public static string? Id(this DataReaderParserContext This, string @Column) => This.TryParseString(@Column);
	/// <summary>
	/// Gets the contact id.
	/// </summary>
	/// <param name="This"> The subject. </param>
	/// <param name="Column"> The column. Defaults to 'fnl_id'. </param>
	/// <return> The value. </return>
	public static string? ContactId(this DataReaderParserContext This, string @Column = "fnl_id") => This.TryParseString(@Column);
	/// <summary>
	/// Gets the matter id.
	/// </summary>
	/// <param name="This"> The subject. </param>
	/// <param name="Column"> The column. Defaults to 'prc_id'. </param>
	/// <return> The value. </return>
	public static string? MatterId(this DataReaderParserContext This, string @Column = "prc_id") => This.TryParseString(@Column);
	/// <summary>
	/// Gets the user id.
	/// </summary>
	/// <param name="This"> The subject. </param>
	/// <param name="Column"> The column. Defaults to 'aty_id'. </param>
	/// <return> The value. </return>
	public static string? UserId(this DataReaderParserContext This, string @Column = "aty_id") => This.TryParseString(@Column);
}
