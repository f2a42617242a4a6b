/*
 * Reads user rows from a LawLogix legacy database into immutable User records. ListAsync hands the
 * SQL text and the private Parser to LegacyParser, which maps each row's columns to properties,
 * trimming text as it is read. The extension class adds parsing helpers for email cells, T/F flags
 * and pipe-separated participant lists.
 */
namespace UniversalMigrator.Extract.LawLogix.Legacy;

using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using _ = _LocalizationResources;

internal record User : LegacyRecord<long>
{
	public required long? UserKey { get; init; }
	public required string? Con_type { get; init; }
	public required string? FullName { get; init; }
	public required string? LastName { get; init; }
	public required string? FirstName { get; init; }
	public required string? MiddleName { get; init; }
	public required string? ShortName { get; init; }
	public required string? Title { get; init; }
	public required string? Email { get; init; }
	public required long TimeZone { get; init; }
	public required DateTime? DateCreated { get; init; }
	public required DateTime? DateUpdated { get; init; }

	/// <summary>
	/// The debugger display adds FullName after whatever the base record shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add((FullName!));




	/// <summary>
	/// Id and TimeZone are read as non-nullable longs. UserKey passes through ZeroIsNull, and both
	/// dates pass through OldIsNull before they are stored.
	/// </summary>
	static User Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(_.Users_users_Id),
			UserKey = Context.TryParseLong(_.Users_users_UserKey)
				.ZeroIsNull(),
			Con_type = Context.TryParseString(_.Users_users_Con_type, Trim: true),
			FullName = Context.TryParseString(_.Users_users_FullName, Trim: true),
			LastName = Context.TryParseString(_.Users_users_LastName, Trim: true),
			FirstName = Context.TryParseString(_.Users_users_FirstName, Trim: true),
			MiddleName = Context.TryParseString(_.Users_users_MiddleName, Trim: true),
			ShortName = Context.TryParseString(_.Users_users_ShortName, Trim: true),
			Title = Context.TryParseString(_.Users_users_Con_type, Trim: true),
			Email = Context.TryParseString(_.Tbl_Users_Email, Trim: true),
			TimeZone = Context.TryParseLong(_.Users_TimeZone),
			DateCreated = Context.TryParseDateTime(_._DateCreated)
				.OldIsNull(default(DateTime?)),
			DateUpdated = Context.TryParseDateTime(_._DateUpdated)
				.OldIsNull(default(DateTime?)),
	};

	public static IAsyncEnumerable<User> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, _.SQL_ListUsers, Token);
}
internal static class __DataReaderExtensions
{
	public static string? TryParseEmail(this DataReaderParserContext This, string Column)
	{
		string? _String = This.TryParseString(Column, Trim: true);
		// A cell holding exactly #N/A after trimming becomes an empty string, and a null cell
		// stays null.
		if(_String == "#N/A")
			_String = "";
		return (_String);
	}
	/// <summary>
	/// Returns true only when the trimmed value is T or t, so null, empty and any other text give
	/// false. The ordinal overload applies the same rule.
	/// </summary>
	public static bool TryParseBool_TF(this DataReaderParserContext This, string column) =>
		string.Equals(This.TryParseString(column, Trim: true), "T", StringComparison.OrdinalIgnoreCase);
	public static bool TryParseBool_TF(this DataReaderParserContext This, int Ordinal) =>
		string.Equals(This.TryParseString(Ordinal, Trim: true), "T", StringComparison.OrdinalIgnoreCase);
	public static ImmutableArray<CommunicationParticipatingEmail> TryParseCommunicationParticipatingEmail(this DataReaderParserContext This,
		string Column)
	{
		string? _String = This.TryParseString(Column, Trim: true);
		List<CommunicationParticipatingEmail> _Output = [];
		// Splits on pipes and drops empty and blank parts, so stray separators add no entries.
		List<string> _Email = [.. _String.SplitPipe(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank()];
		// Parts that parse as a role act as markers that set the role for the emails after them,
		// and emails before any marker get CC. For parts M, a, b where only M parses to role R,
		// both a and b get R and M is not output.
		CommunicationParticipatingPacketRole CurrentItemIsToTrue = CommunicationParticipatingPacketRole.CC;
		foreach(string _Email_Item in _Email)
		{
			CommunicationParticipatingPacketRole _Role = CommunicationParticipatingPacketRoles.Parse(_Email_Item);
			if(_Role == default)
			{
				_Output.Add(new()
				{
					Email = _Email_Item,
					Role = CurrentItemIsToTrue
				});
				continue;
			}
			else
			{
				CurrentItemIsToTrue = _Role;
				continue;
			}
		}
		// Repeated entries are removed under CommunicationParticipatingEmail's equality, keeping
		// first-seen order.
		return ([.. _Output.Distinct()]);
	}
}
