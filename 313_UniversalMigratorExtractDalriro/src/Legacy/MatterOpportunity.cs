/*
 * Defines three record types that the shared LegacyParser reads from the practice database. Each
 * type has a private Parser that maps one data-reader row, through DataReaderParserContext, onto
 * an immutable record. A public ListAsync hands that parser and one SQL statement from
 * MatterOpportunityColumns to LegacyParser.ListAsync. An opportunity points at its stage and
 * status rows by id, and the other two types list those rows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

/// <summary>
/// One prospective matter: its account, client, owner, office, practice area, stage and status are
/// the ids of their own rows.
/// </summary>
internal record MatterOpportunity : LegacyRecord<long>
{
	/// <summary>
	/// All fields are required init-only properties, so every one must be set when a record is
	/// created, even when its value is null.
	/// </summary>
	public required string? ReferenceCode { get; init; }
	public required string? Name { get; init; }
	public required string? Description { get; init; }
	public required long? Account_Id { get; init; }
	public required long? Client_Id { get; init; }
	public required long? OpportunityOwner_Id { get; init; }
	public required long? Office_Id { get; init; }
	public required long? Practice_Area_Id { get; init; }
	public required long? Stage_Id { get; init; }
	/// <summary>
	/// Unlike the other ids, Status_Id is declared non-nullable.
	/// </summary>
	public required long Status_Id { get; init; }
	public required DateTime? Created_At { get; init; }
	public required DateTime? Updated_At { get; init; }

	/// <summary>
	/// Appends the reference code and name to what the base record shows in the debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(ReferenceCode, Name);

	/// <summary>
	/// Id, ReferenceCode, Name, Description and the two timestamps use the context's named readers.
	/// The foreign keys go through TryParseLong with their column names from
	/// MatterOpportunityColumns.
	/// </summary>
	private static MatterOpportunity Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		ReferenceCode = Context.ReferenceCode(),
		Name = Context.Name(),
		Description = Context.Description(),
		Account_Id = Context.TryParseLong(MatterOpportunityColumns.Account_Id),
		Client_Id = Context.TryParseLong(MatterOpportunityColumns.Client_Id),
		OpportunityOwner_Id = Context.TryParseLong(MatterOpportunityColumns.OpportunityOwner_Id),
		Office_Id = Context.TryParseLong(MatterOpportunityColumns.Office_Id),
		Practice_Area_Id = Context.TryParseLong(MatterOpportunityColumns.Practice_Area_Id),
		Stage_Id = Context.TryParseLong(MatterOpportunityColumns.Stage_Id),
		Status_Id = Context.TryParseLong(MatterOpportunityColumns.Status_Id),
		Created_At = Context.Created_At(),
		Updated_At = Context.Updated_At(),
	};

	/// <summary>
	/// Pairs this parser with the opportunity statement. Token is passed straight through, so the
	/// caller can stop the listing.
	/// </summary>
	public static IAsyncEnumerable<MatterOpportunity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, MatterOpportunityColumns.SQLStatement, Token);
}

/// <summary>
/// One row of the opportunity stage lookup, read as the matter stages are.
/// </summary>
internal record MatterOpportunityStage : LegacyRecord<long>
{
	public required long? DisplayOrder { get; init; }
	public required string? ReferenceCode { get; init; }
	public required string? Description { get; init; }
	/// <summary>
	/// IsActive is non-nullable, so every stage row yields a definite true or false.
	/// </summary>
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(ReferenceCode, Description);

	/// <summary>
	/// Description is filled from the row's Name reader, not a description reader, so the lookup's
	/// name text lands in Description.
	/// </summary>
	private static MatterOpportunityStage Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		DisplayOrder = Context.DisplayOrder(),
		ReferenceCode = Context.ReferenceCode(),
		Description = Context.Name(),
		IsActive = Context.IsActive(),
	};

	/// <summary>
	/// Uses the stage statement from the same MatterOpportunityColumns set as the opportunity
	/// query.
	/// </summary>
	public static IAsyncEnumerable<MatterOpportunityStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, MatterOpportunityColumns.SQLStatementStage, Token);
}

/// <summary>
/// One row of the opportunity status lookup: the status's name.
/// </summary>
internal record MatterOpportunityStatus : LegacyRecord<long>
{
	/// <summary>
	/// Filled from the row's Name reader, the only field besides Id.
	/// </summary>
	public required string? OpportunityStatus { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(OpportunityStatus);

	private static MatterOpportunityStatus Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		OpportunityStatus = Context.Name(),
	};

	/// <summary>
	/// Reads with the status statement. An opportunity's Status_Id is meant to equal the Id of one
	/// of these rows.
	/// </summary>
	public static IAsyncEnumerable<MatterOpportunityStatus> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, MatterOpportunityColumns.SQLStatementStatus, Token);
}
