/*
 * Maps rows from legacy dbo objects into immutable records for six kinds of entity: offices,
 * parties, party roles, picklists, picklist items and practice areas. Each record type pairs a
 * private static Parser, which reads named columns from a DataReaderParserContext into an object
 * initializer, with a public ListAsync that hands the connection details, a quoted object name and
 * that parser to LegacyParser.ListAsync and returns its asynchronous sequence. Id and the four
 * audit fields are filled through context helpers named after the properties. Each
 * GetDebuggerDisplayBuilder override adds one or two identifying strings to the base display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// Abstract base deriving straight from LegacyRecord rather than AuditRecord, so it carries none of
/// the audit fields the records below set.
/// </summary>
public abstract record CoreRecord
	: LegacyRecord
{
	/// <summary>
	/// Adds nothing of its own and only forwards to the base display, so derived records see the
	/// LegacyRecord output unchanged.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder builder)
	{
		return base.GetDebuggerDisplayBuilder(builder);
	}
}

/// <summary>
/// Its columns are OFFICE_ID, SUBJECT and the four audit columns.
/// </summary>
internal record Office : AuditRecord
{
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Subject);
	}

	/// <summary>
	/// Reads each property from a column named in upper snake case, so a renamed view column must
	/// be renamed here too. Every required member has to appear in the initializer or the code will
	/// not compile.
	/// </summary>
	private static Office Parser(DataReaderParserContext context)
	{
		return new Office
		{
			Id = context.Id("OFFICE_ID"), 
			Subject = context.TryParseString("SUBJECT", true), 
			Created_At = context.Created_At("CREATED_AT"),
			Updated_At = context.Updated_At("UPDATED_AT"),
			Created_By_StaffId = context.Created_By_StaffId("CREATED_BY_STAFF_ID"),
			Updated_By_StaffId = context.Updated_By_StaffId("UPDATED_BY_STAFF_ID")
		};
	}

	/// <summary>
	/// Parser is passed as a method group, so LegacyParser decides when it runs for each row.
	/// </summary>
	public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		// The double quotes make schema and object name quoted identifiers, which keeps their
		// exact spelling and case.
		string sql = "\"dbo\".\"uvp_bs_offices\"";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}

/// <summary>
/// One row links a contact to a matter in a given role, and also carries that role's name, so no
/// separate PartyRole lookup is needed to show it.
/// </summary>
internal record Party : AuditRecord
{
	public required long DisplayOrder { get; init; }
	public required string ContactId { get; init; }
	public required string MatterId { get; init; }
	public required string PartyRoleId { get; init; }
	public required bool OurClient { get; init; }
	public required string PartyRoleName { get; init; }

	/// <summary>
	/// Shows both foreign keys instead of a subject, because a party row has no name column of its
	/// own.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([
				this.ContactId,
				this.MatterId
			]);
	}

	/// <summary>
	/// DisplayOrder and OurClient go through the generic TryParseLong and TryParseBool, unlike the
	/// IsActive helper used by the other records.
	/// </summary>
	private static Party Parser(DataReaderParserContext context)
	{
		return new Party
		{
			Id = context.Id("PARTY_ID"), 
			DisplayOrder = context.TryParseLong("DISPLAY_ORDER"), 
			OurClient = context.TryParseBool("OUR_CLIENT"), 
			ContactId = context.TryParseString("CONTACT_ID", true), 
			MatterId = context.TryParseString("MATTER_ID", true), 
			PartyRoleId = context.TryParseString("PARTY_ROLE_ID", true), 
			PartyRoleName = context.TryParseString("PARTY_ROLE_NAME", true), 
			Created_At = context.Created_At("CREATED_AT"),
			Updated_At = context.Updated_At("UPDATED_AT"),
			Created_By_StaffId = context.Created_By_StaffId("CREATED_BY_STAFF_ID"),
			Updated_By_StaffId = context.Updated_By_StaffId("UPDATED_BY_STAFF_ID")
		};
	}

	/// <summary>
	/// Follows the same pattern as Office.ListAsync with this view's name and the Party parser.
	/// </summary>
	public static IAsyncEnumerable<Party> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = "\"dbo\".\"uvw_bs_parties\"";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}

/// <summary>
/// Party rows refer to these through PartyRoleId.
/// </summary>
internal record PartyRole : AuditRecord
{
	public required bool IsActive { get; init; }
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Subject);
	}

	/// <summary>
	/// Reads IS_ACTIVE with the IsActive helper and SUBJECT with the second argument set to true,
	/// as for every string column in this file.
	/// </summary>
	private static PartyRole Parser(DataReaderParserContext context)
	{
		return new PartyRole
		{
			Id = context.Id("PARTY_ROLE_ID"), 
			IsActive = context.IsActive("IS_ACTIVE"), 
			Subject = context.TryParseString("SUBJECT", true), 
			Created_At = context.Created_At("CREATED_AT"),
			Updated_At = context.Updated_At("UPDATED_AT"),
			Created_By_StaffId = context.Created_By_StaffId("CREATED_BY_STAFF_ID"),
			Updated_By_StaffId = context.Updated_By_StaffId("UPDATED_BY_STAFF_ID")
		};
	}

	/// <summary>
	/// Same flow as the other ListAsync methods.
	/// </summary>
	public static IAsyncEnumerable<PartyRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = "\"dbo\".\"uvp_bs_party_roles\"";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}

/// <summary>
/// PicklistItem rows point back to these through PicklistId.
/// </summary>
internal record Picklist : AuditRecord
{
	public required string Subject { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Subject);
	}

	/// <summary>
	/// Adds no columns beyond Id, SUBJECT, IS_ACTIVE and the audit fields.
	/// </summary>
	private static Picklist Parser(DataReaderParserContext context)
	{
		return new Picklist
		{
			Id = context.Id("PICKLIST_ID"), 
			Subject = context.TryParseString("SUBJECT", true), 
			IsActive = context.IsActive("IS_ACTIVE"), 
			Created_At = context.Created_At("CREATED_AT"),
			Updated_At = context.Updated_At("UPDATED_AT"),
			Created_By_StaffId = context.Created_By_StaffId("CREATED_BY_STAFF_ID"),
			Updated_By_StaffId = context.Updated_By_StaffId("UPDATED_BY_STAFF_ID")
		};
	}

	public static IAsyncEnumerable<Picklist> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		// Like the others, this view name carries only the schema, so it is read from the
		// connection's default database.
		string sql = "\"dbo\".\"uvw_bs_picklists\"";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}

/// <summary>
/// Its PicklistId holds the id of a Picklist record, stored as a string rather than a typed
/// reference.
/// </summary>
internal record PicklistItem : AuditRecord
{
	public required bool IsActive { get; init; }
	public required string Subject { get; init; }
	/// <summary>
	/// Kept as a string like the other id references in this file, so any link to Picklist.Id is up
	/// to the code that consumes it.
	/// </summary>
	public required string PicklistId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Subject);
	}

	/// <summary>
	/// Both IDs come from this row: PICKLIST_ITEM_ID through context.Id and PICKLIST_ID as a plain
	/// string.
	/// </summary>
	private static PicklistItem Parser(DataReaderParserContext context)
	{
		return new PicklistItem
		{
			Id = context.Id("PICKLIST_ITEM_ID"), 
			IsActive = context.IsActive("IS_ACTIVE"), 
			Subject = context.TryParseString("SUBJECT", true), 
			PicklistId = context.TryParseString("PICKLIST_ID", true), 
			Created_At = context.Created_At("CREATED_AT"),
			Updated_At = context.Updated_At("UPDATED_AT"),
			Created_By_StaffId = context.Created_By_StaffId("CREATED_BY_STAFF_ID"),
			Updated_By_StaffId = context.Updated_By_StaffId("UPDATED_BY_STAFF_ID")
		};
	}

	/// <summary>
	/// Reads from the picklist items view with the parser above.
	/// </summary>
	public static IAsyncEnumerable<PicklistItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = "\"dbo\".\"uvw_bs_picklist_items\"";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}

/// <summary>
/// The record with the most fields in this file: four label and text columns besides the subject.
/// </summary>
internal record PracticeArea : AuditRecord
{
	public required string ReferenceCode { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	/// <summary>
	/// Label columns for the two alternate case numbers and for DoI, each read as a string from its
	/// own column.
	/// </summary>
	public required string AltCaseNumber1_Label { get; init; }
	public required string AltCaseNumber2_Label { get; init; }
	public required string DoI_Label { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Subject);
	}

	/// <summary>
	/// Each string column is read with the same second argument, true, so they all go through one
	/// parsing path.
	/// </summary>
	private static PracticeArea Parser(DataReaderParserContext context)
	{
		return new PracticeArea
		{
			Id = context.Id("PRACTICE_AREA_ID"), 
			IsActive = context.IsActive("IS_ACTIVE"), 
			ReferenceCode = context.TryParseString("REFERENCE_CODE", true), 
			Subject = context.TryParseString("SUBJECT", true), 
			Description = context.TryParseString("DESCRIPTION", true),
			AltCaseNumber1_Label = context.TryParseString("ALT_CASE_NUMBER1_LABEL", true),
			AltCaseNumber2_Label = context.TryParseString("ALT_CASE_NUMBER2_LABEL", true), 
			DoI_Label = context.TryParseString("DOI_LABEL", true), 
			Created_At = context.Created_At("CREATED_AT"),
			Updated_At = context.Updated_At("UPDATED_AT"),
			Created_By_StaffId = context.Created_By_StaffId("CREATED_BY_STAFF_ID"),
			Updated_By_StaffId = context.Updated_By_StaffId("UPDATED_BY_STAFF_ID")
		};
	}

	/// <summary>
	/// Passes the practice areas object name and this parser to the shared loader.
	/// </summary>
	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = "\"dbo\".\"uvp_bs_practice_areas\"";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
