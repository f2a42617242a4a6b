/*
 * Loads activity categories from the MATTYPES table of a given schema. ListAsync hands
 * LegacyParser a query and the private Parser. Parser builds one immutable ActivityCategory record
 * from each row, which it reads through a DataReaderParserContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.TimeMatters.Legacy.__DataReaderExtensions;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal record ActivityCategory : LegacyRecord<string>
{
	/// <summary>
	/// Ties record equality to this exact type, so two records compare equal only when both report
	/// ActivityCategory as their contract.
	/// </summary>
	protected override Type EqualityContract => typeof(ActivityCategory);

	public required string ReferenceCode { get; init; }

	public required string Subject { get; init; }

	public required string? Description { get; init; }

	public required ActivityBillingType BillingType { get; init; }

	public required ActivityType Type { get; init; }

	public required decimal Rate { get; init; }

	public required decimal Units { get; init; }

	public required bool IsActive { get; init; }

	public required string? Created_By_User_UserName { get; init; }

	public required DateTime? Created_At_Local { get; init; }

	public required DateTime? Updated_At_Local { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);

	/// <summary>
	/// Maps one row to a record. Billing type and activity type are read as strings and converted
	/// by their Parse helpers. Both timestamps are built from separate date and time columns before
	/// OldIsNull is applied.
	/// </summary>
	private static ActivityCategory Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TmId(C.Id()),
		ReferenceCode = Context.TryParseString(C.ReferenceCode())!,
		Subject = Context.TmDescription(C.Subject())!,
		Description = Context.TmMemo(C.Description()),
		BillingType = ActivityBillingTypes.Parse(Context.TryParseString(C.BillingType())!),
		Type = ActivityTypes.Parse(Context.TryParseString(C.Type())!),
		Rate = Context.TryParseDecimal(C.Rate()),
		Units = Context.TryParseDecimal(C.Units()),
		IsActive = Context.IsNotInactive(C.Flags()),
		Created_By_User_UserName = Context.TmCreatedBy_User_Login(C.Creator()),
		Created_At_Local = Context.TmCreatedAt(C.CreatedDate(), C.CreatedTime()).OldIsNull(),
		Updated_At_Local = Context.TmUpdatedAt(C.ModifiedDate(), C.ModifiedTime()).OldIsNull(),
	};

	/// <summary>
	/// Closing brackets in Schema are doubled before it goes into the bracketed identifier, so a
	/// schema named a]b yields [a]]b].[MATTYPES].
	/// </summary>
	public static IAsyncEnumerable<ActivityCategory> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType, string Schema,
		CancellationToken Token = default
	) => LegacyParser.ListAsync<ActivityCategory>(
		ConnectionString, ConnectionType, Parser,
		$"""SELECT * FROM [{Schema?.Replace("]", "]]")}].[MATTYPES]""",
		Token
	);
}
