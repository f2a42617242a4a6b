/*
 * Loads billing configurations from the PROJECTS table of a given schema. ListAsync passes
 * LegacyParser a query and the private Parser. Parser reads each row through a
 * DataReaderParserContext, classifies its type text and splits three user lists before building an
 * immutable BillingConfig record.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.TimeMatters.Legacy.__DataReaderExtensions;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal record BillingConfig : LegacyRecord<string>
{
	/// <summary>
	/// Ties record equality to this exact type, so only records that report BillingConfig as their
	/// contract can compare equal.
	/// </summary>
	protected override Type EqualityContract => typeof(BillingConfig);

	public required BillingConfigType Type { get; init; }

	public required string? ParentId { get; init; }

	public required string? Memo { get; init; }

	public required ImmutableArray<string> OriginatingUsers { get; init; }

	public required ImmutableArray<string> ResponsibleUsers { get; init; }

	public required ImmutableArray<string> OtherUsers { get; init; }

	public required DateTime? Created_At_Local { get; init; }

	public required DateTime? Updated_At_Local { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Memo);

	private static BillingConfig Parser(DataReaderParserContext Context)
	{
		RegionalizedString typeText = Context.TryParseText(C.Type())!;
		// The type text is matched by Equals against three labels, so "Assign" becomes
		// BillingConfigType.A. A null value or any other text falls through to Unknown rather than
		// failing.
		BillingConfigType type = typeText switch
		{
			{ } X when X.Equals("Matter") => BillingConfigType.Matter,
			{ } X when X.Equals("Assign") => BillingConfigType.A,
			{ } X when X.Equals("Time") => BillingConfigType.T,
			_ => BillingConfigType.Unknown
		};

		// Each user column is split with empty entries removed, so doubled or trailing separators
		// add no blank user names. The same steps repeat for the responsible and other users.
		ImmutableArray<string> originatingUsers = Context
			.TryParseString(C.OriginatingUsers())!
			.SplitComma(StringSplitOptions.RemoveEmptyEntries)
			.ToImmutableArray();

		ImmutableArray<string> responsibleUsers = Context
			.TryParseString(C.ResponsibleUsers())!
			.SplitComma(StringSplitOptions.RemoveEmptyEntries)
			.ToImmutableArray();

		ImmutableArray<string> otherUsers = Context
			.TryParseString(C.OtherUsers())!
			.SplitComma(StringSplitOptions.RemoveEmptyEntries)
			.ToImmutableArray();

		return new()
		{
			Id = Context.TmId(C.Id()),
			ParentId = Context.TryParseString(C.ParentId())!,
			Type = type,
			Memo = Context.TmMemo(C.Description()),
			OriginatingUsers = originatingUsers,
			ResponsibleUsers = responsibleUsers,
			OtherUsers = otherUsers,
			Created_At_Local = Context.TmCreatedAt(C.CreatedDate(), C.CreatedTime())!,
			Updated_At_Local = Context.TmUpdatedAt(C.ModifiedDate(), C.ModifiedTime())!,
		};
	}

	/// <summary>
	/// Closing brackets in Schema are doubled, so the name cannot end its bracketed identifier
	/// early.
	/// </summary>
	public static IAsyncEnumerable<BillingConfig> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType, string Schema,
		CancellationToken Token = default
	) => LegacyParser.ListAsync<BillingConfig>(
		ConnectionString, ConnectionType, Parser,
		$"""SELECT * FROM [{Schema?.Replace("]", "]]")}].[PROJECTS]""",
		Token
	);
}
