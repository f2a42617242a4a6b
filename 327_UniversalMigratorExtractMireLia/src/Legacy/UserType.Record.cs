using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// Represents legacy user type data.
/// </summary>
record UserType : LegacyRecord<long>
{
	/// <summary>
	/// User type reference code. This value is used in User.UserType.
	/// </summary>
	public required string ReferenceCode
	{
		get;
		init;
	}

	/// <summary>
	/// User type description.
	/// </summary>
	public required string Desciption
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Both the code and the description are shown, so a type can be recognised without looking
		// up its Id.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([ReferenceCode, Desciption]);
	}

	/// <summary>
	/// ReferenceCode is read from the USER_TYPE column, the same column name that User.UserType
	/// uses, so it serves as the lookup key for users.
	/// </summary>
	private static UserType Parser(DataReaderParserContext Context) => new UserType()
	{
		Id = Context.TryParseLong("ID"),
		ReferenceCode = Context.TryParseString("USER_TYPE"),
		Desciption = Context.TryParseString("DESCRIPTION"),
	};

	/// <summary>
	/// Enumerates all data are treturns them as needed.
	/// </summary>
	/// <param name="ConnectionString">Connection string to the legacy system.</param>
	/// <param name="ConnectionType">What kind of connection is this.</param>
	/// <param name="Token">Optional cancellation token support.</param>
	/// <returns>Enumeration of all available data.</returns>
	public static IAsyncEnumerable<UserType> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
	{
		//language=SQL
		var __Query =
			"""
			SELECT * FROM UserTypes;
			""";
		// This streams every row of UserTypes lazily through the parser above. Cancellation is
		// passed through Token.
		return LegacyParser.ListAsync<UserType>(
				ConnectionString,
				ConnectionType,
				Parser,
				__Query,
				Token);
	}
}
