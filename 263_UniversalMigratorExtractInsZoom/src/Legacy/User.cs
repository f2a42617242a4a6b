using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// This contains the InsZoom user.
/// </summary>
internal record User : LegacyBase<string>
{
	/// <summary>
	/// Gets the firm id.
	/// </summary>
	public required string? Firm_Id { get; set; }
	/// <summary>
	/// Gets the user first name.
	/// </summary>
	public required string? FirstName { get; init; }
	/// <summary>
	/// Gets the user middle name.
	/// </summary>
	public required string? MiddleName { get; init; }
	/// <summary>
	/// Gets the user last name.
	/// </summary>
	public required string? LastName { get; init; }
	/// <summary>
	/// Gets the user full name.
	/// </summary>
	public required string? FullName { get; init; }
	/// <summary>
	/// Gets the user email address.
	/// </summary>
	public required string? Email { get; init; }
	/// <summary>
	/// Gets whether the user active.
	/// </summary>
	public required bool IsActive { get; init; }
	/// <summary>
	/// Gets the user type.
	/// </summary>
	public required string? User_Type { get; init; }
	/// <summary>
	/// Gets the license number.
	/// </summary>
	public required string? Custom_User_License_Number { get; init; }
	/// <summary>
	/// Gets the court where the user practices.
	/// </summary>
	public required string? Custom_User_PracticeCourt { get; init; }
	/// <summary>
	/// Gets the state where the user practices.
	/// </summary>
	public required string? Custom_User_PracticeState { get; init; }
	/// <summary>
	/// Gets the user signature. It contains HTML tags.
	/// </summary>
	public required string? Custom_User_Signature { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only the name parts are added to the debugger display, so e-mail, licence and signature
		// values never appear there.
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add([ FirstName, MiddleName, LastName, FullName ]);
	}
	/// <summary>
	/// Maps one row of dbo.attorney by column name. Id comes from atty_id, and the stamps use the
	/// default columns of the shared extensions, so the table must keep created_ts, created_by,
	/// update_ts and updated_by.
	/// </summary>
	static User Parser(DataReaderParserContext Context)
	{
		// The active flag goes through TryParseBoolYN, so a column holding something other than a
		// Y/N style value is not read as a plain string here. The signature is kept as stored,
		// HTML tags included.
		return new User
		{
			Id = Context.Id(@"atty_id"),
			Firm_Id = Context.Firm_Id(),
			FirstName = Context.TryParseString(@"attyfname"),
			MiddleName = Context.TryParseString(@"attymname"),
			LastName = Context.TryParseString(@"attylname"),
			FullName = Context.TryParseString(@"atty_sign_name"),
			Email = Context.TryParseString(@"atty_email"),
			IsActive = Context.TryParseBoolYN(@"atty_active"),
			User_Type = Context.TryParseString(@"atty_type"),
			Custom_User_License_Number = Context.TryParseString(@"atty_license_no"),
			Custom_User_PracticeCourt = Context.TryParseString(@"atty_cpracticed"),
			Custom_User_PracticeState = Context.TryParseString(@"atty_spracticed"),
			Custom_User_Signature = Context.TryParseString(@"atty_sign_html"),
			Created_At = Context.Created_At(),
			Created_By = Context.Created_By(),
			Updated_At = Context.Updated_At(),
			Updated_By = Context.Updated_By(),
		};
	}
	/// <summary>
	/// Lists users from legacy database.
	/// </summary>
	/// <param name="ConnectionString"> The connection string. </param>
	/// <param name="ConnectionType"> The database connection type. </param>
	/// <param name="Token"> A token that may be used to cancel the ongoing operation. </param>
	/// <returns> The list of results. </returns>
	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// SELECT * is needed because the parser reads columns by name. Any column the parser
		// relies on must stay in the table, while extra columns are ignored.
		string query =
			//lang=T-SQL
			@"SELECT *
FROM
	dbo.attorney;";
		// The rows are streamed as an async sequence, so the query only runs when the result is
		// enumerated, and the token is passed down for cancellation.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
