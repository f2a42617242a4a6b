/*
 * Defines a staff record read from a legacy database. ListAsync hands the connection details, the
 * row Parser and BaseQuery to LegacyParser.ListAsync, which yields the Staff records as an async
 * stream. The debugger display adds the user name and the enabled flag to the base display.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS1591

namespace UniversalMigrator.Extract.Winvantage.Legacy;

internal partial record Staff : LegacyRecord<long>
{
	/// <summary>
	/// Set in Parser as the inverse of the Emergency column.
	/// </summary>
	public required bool Enabled { get; init; }
	public required string ReferenceCode { get; init; }
	public required string NameType { get; init; }
	public required string FullName { get; set; }
	public required string UserName { get; init; }
	public required string Email { get; set; }
	public required string Phone { get; set; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.UserName).Status.Add(this.Enabled);

	/// <summary>
	/// Enabled negates the Emergency column, so a row with Emergency true gives a disabled staff
	/// member, and a row with false gives an enabled one.
	/// </summary>
	private static Staff Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(Columns.Id),
			Enabled = !Context.TryParseBool(Columns.Emergency),
			ReferenceCode = Context.TryParseString(Columns.ReferenceCode, true),
			NameType = Context.TryParseString(Columns.Type, true),
			FullName = Context.TryParseString(Columns.Name, true),
			UserName = Context.TryParseString(Columns.User, true),
			Email = Context.TryParseString(Columns.Email, true),
			Phone = Context.TryParseString(Columns.Phone, true),
		};

	public static IAsyncEnumerable<Staff> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = BaseQuery;
		return LegacyParser.ListAsync<Staff>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
