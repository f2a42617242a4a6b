using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Extra field information for a matter.
/// </summary>
record MatterExtraField : AuditRecord<long>
{
    /// <summary>
    /// Reference to the matter.
    /// </summary>
	public required long MatterId { get; init; }

    /// <summary>
    /// Closed date for the matter.
    /// </summary>
	public required DateTime? Closed_Date { get; init; }

    /// <summary>
    /// File location.
    /// </summary>
	public required string File_Location { get; init; }

    /// <summary>
    /// On-site file location.
    /// </summary>
	public required string File_Location_OnSite { get; init; }

    /// <summary>
    /// Box number.
    /// </summary>
	public required string Box_Number { get; init; }

    /// <summary>
    /// File number.
    /// </summary>
	public required string File_Number { get; init; }

    /// <summary>
    /// Comments.
    /// </summary>
	public required string Comments { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Comments);
	/// <summary>
	/// Maps one row of the extra-fields query. This table has no key of its own, so the matter key
	/// serves as both record Id and MatterId.
	/// </summary>
	private static MatterExtraField Parser(DataReaderParserContext Context)
	{
        // Read once so Id and MatterId always hold the same value; this assumes at most one
        // extra-field row per matter, otherwise two records share an Id.
        long id = Context.TryParseLong("Matter_ID");
        // All text columns are nullable, so an empty storage detail yields a record rather than a
        // parse failure. The closed date passes through OldIsNull, so a date it treats as old
        // comes out as no closed date.
        return new()
		{
            Id = id,
			MatterId = id,
            Closed_Date = Context.TryParseDateTime("Date_Cl").OldIsNull(),
            File_Location = Context.TryParseString("File_Location", Nullable: true),
			File_Location_OnSite = Context.TryParseString("File_Location_OnSite", Nullable: true),
			Box_Number = Context.TryParseString("Box_No", Nullable: true),
			File_Number = Context.TryParseString("File_No", Nullable: true),
			Comments = Context.TryParseString("Comment", Nullable: true),
			Created_By_UserId = Context.Created_By("Inserting_User"),
			Updated_By_UserId = Context.Updated_By("Updating_User"),
			Created_At_Local = Context.Created_At("Insert_DateTime"),
			Updated_At_Local = Context.Updated_At("Update_DateTime")
		};
	}

    /// <summary>
    /// Lists all matter extra fields from the legacy database.
    /// </summary>
    public static IAsyncEnumerable<MatterExtraField> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Column names read by Parser must match those returned by this query.
		string query = PeldaRixQueries.Matters.ExtraFields();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
