using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage.FireBird;
using UniversalMigrator.Storage.Legacy;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Threading;
using System.Data.Common;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// Represents legacy Rate Class related for a Matter.
/// </summary>
record RateClassRelatedMatter : LegacyRecord<long>
{
	/// <summary>
	/// System matter identifier.
	/// </summary>
	public required long Matter_Id
	{
		get;
		init;
	}

	/// <summary>
	/// User rate class for attorneys.
	/// </summary>
	public required string RateCode_Attorney_Id
	{
		get;
		init;
	}

	/// <summary>
	/// User rate class for paralegals.
	/// </summary>
	public required string RateCode_Paralegal_Id
	{
		get;
		init;
	}

	/// <summary>
	/// User rate class for investigators.
	/// </summary>
	public required string RateCode_Investor_Id
	{
		get;
		init;
	}

	/// <summary>
	/// User rate class for other users.
	/// </summary>
	public required string RateCode_Other_Id
	{
		get;
		init;
	}

	/// <summary>
	/// Row entry date time in UTC of the row.
	/// </summary>
	public required DateTime? Created_At
	{
		get;
		init;
	}

	/// <summary>
	/// User identifier.
	/// </summary>
	public required string Created_By
	{
		get;
		init;
	}

	/// <summary>
	/// Row last update date time in UTC of the row.
	/// </summary>
	public required DateTime? Updated_At
	{
		get;
		init;
	}

	/// <summary>
	/// User identifier.
	/// </summary>
	public required string Updated_By
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only Matter_Id is added on top of the base display, so debugger views show the matter
		// that the rate classes belong to.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Matter_Id);
	}

	/// <summary>
	/// Each property is read by column name, not by position, so the column order returned by
	/// SELECT * does not matter. Renaming a column in the legacy table breaks only the matching
	/// line here. The two timestamps go through OldIsNull with a null fallback, which is why they
	/// are typed DateTime?.
	/// </summary>
	private static RateClassRelatedMatter Parser(DataReaderParserContext Context) => new RateClassRelatedMatter()
	{
		Id = Context.TryParseLong("ID"),
		Matter_Id = Context.TryParseLong("MATTER_ID"),
		RateCode_Attorney_Id = Context.TryParseString("RATE_CODE_ATTORNEY_ID"),
		RateCode_Paralegal_Id = Context.TryParseString("RATE_CODE_PARALEGAL_ID"),
		RateCode_Investor_Id = Context.TryParseString("RATE_CODE_INVESTOR_ID"),
		RateCode_Other_Id = Context.TryParseString("RATE_CODE_OTHER_ID"),
		Created_At = Context.TryParseDateTime("CREATED_AT").OldIsNull(default(DateTime?)),
		Created_By = Context.TryParseString("CREATED_BY"),
		Updated_At = Context.TryParseDateTime("UPDATED_AT").OldIsNull(default(DateTime?)),
		Updated_By = Context.TryParseString("UPDATED_BY"),
	};

	/// <summary>
	/// Enumerates all data are treturns them as needed.
	/// </summary>
	/// <param name="ConnectionString">Connection string to the legacy system.</param>
	/// <param name="ConnectionType">What kind of connection is this.</param>
	/// <param name="Token">Optional cancellation token support.</param>
	/// <returns>Enumeration of all available data.</returns>
	public static IAsyncEnumerable<RateClassRelatedMatter> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
	{
		//language=SQL
		var __Query =
			"""
			SELECT * FROM Rateclassrelatedmatter;
			""";
		// The query text and the parser are handed over together. Rows are produced lazily as the
		// sequence is enumerated, and Token is passed through for cancellation.
		return LegacyParser.ListAsync<RateClassRelatedMatter>(
				ConnectionString,
				ConnectionType,
				Parser,
				__Query,
				Token);
	}
}
