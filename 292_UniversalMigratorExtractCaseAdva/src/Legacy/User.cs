/*
 * Reads the legacy user table into immutable User records that hold login, contact and office
 * details. ListAsync feeds the private Parser to LegacyParser.ListAsync together with the user
 * table name. It then filters the result with WhereIdIsValid, matching the task and subpoena
 * records.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record User : LegacyRecord<long>
{
	public required bool IsActive { get; init; }
	public required string UserName { get; init; }
	public required string Password { get; init; }
	public required string FullName { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Phone { get; init; }
	public required string Phone_Ext { get; init; }
	public required string Email { get; init; }
	public required long? OfficeId { get; init; }
	public required DateTime Updated_At { get; init; }
	public required string Updated_By_FullName { get; init; }

	/// <summary>
	/// The debugger display appends FullName to the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);


	private static User Parser(DataReaderParserContext Context)
	{
		return new User()
		{
			Id            = Context.TryParseLong(Strings.UserId),
			OfficeId      = Context.TryParseLong(Strings.Office).DefaultIsNull(0L),
			IsActive      = Context.TryParseBool(Strings.Active),
			UserName      = Context.TryParseString(Strings.UserName, true),
			Password      = Context.TryParseString(Strings.Password, true),
			FullName      = Context.TryParseString(Strings.FullName, true),
			ReferenceCode = Context.TryParseString(Strings.ReferenceCode, true),
			Phone         = Context.TryParseString(Strings.Phone, true),
			Phone_Ext     = Context.TryParseString(Strings.PhoneExt, true),
			Email         = Context.TryParseString(Strings.Email, true),
			Updated_At    = Context.Modified(Strings.RecordUpdated),
			Updated_By_FullName  = Context.Updated_By(Strings.UpdatedBy_FullName),
		};
	}

	public static IAsyncEnumerable<User> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SQL_TABLE_NAME = Strings.UserTable;
		var r = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_TABLE_NAME, Token)
								.WhereIdIsValid();

		return r;
	}
}
