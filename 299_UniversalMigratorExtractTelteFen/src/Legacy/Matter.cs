/*
 * Maps each row of the A14104 source to an immutable Matter record and streams those records from
 * a database. ListAsync builds the column list and passes it, together with the private Parser, to
 * the shared LegacyParser.ListAsync, which calls Parser for each row it reads. Parser and the
 * column list name the same A14104 members through nameof, so the two must change together.
 * ToString and PrintMembers replace the record's generated text, printing the inherited audit
 * fields before the matter fields.
 */
using System.Collections.Generic;
using System.Text;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.Legacy.LegacyParser;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record Matter : LegacyBase {
    public required long? PracticeArea3Id { get; init; }

    public required long? OfficeId { get; init; }

    public required long? StatusValue1Id { get; init; }

    public required long? StatusValue2Id { get; init; }

    public required DateTime? Date_Opened { get; init; }

    public required DateTime? Date_Closed { get; init; }

    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }
    
    public required DateTime? Custom_IncidentDate { get; init; }
    
    public required decimal? Custom_TotalLiability { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
	    base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.ReferenceCode, this.Subject);

    /// <summary>
    /// Fills each property from the column with the same nameof name. Only some values go through
    /// DefaultIsNull or OldIsNull, while Id, PracticeArea3Id, the two user ids and
    /// Custom_TotalLiability keep exactly what the TryParse call returns. The ! on the two strings
    /// only silences the nullable warning, so a null column still lands in ReferenceCode or
    /// Subject.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context) => new() {
	    Id = Context.TryParseLong(nameof(A14104.MyJMID)),
	    PracticeArea3Id = Context.TryParseLong(nameof(A14104.PracArea3)),
	    OfficeId = Context.TryParseLong(nameof(A14104.Office)).DefaultIsNull(),
	    StatusValue1Id = Context.TryParseLong(nameof(A14104.StatusVal1)).DefaultIsNull(),
	    StatusValue2Id = Context.TryParseLong(nameof(A14104.StatusVal2)).DefaultIsNull(),
	    Date_Opened = Context.TryParseDateTime(nameof(A14104.DateOpened)).OldIsNull(),
	    Date_Closed = Context.TryParseDateTime(nameof(A14104.DateClosed)).OldIsNull(),
	    ReferenceCode = Context.TryParseString(nameof(A14104.RefCode))!,
	    Subject = Context.TryParseString(nameof(A14104.JM_Name))!,
	    Custom_IncidentDate = Context.TryParseDateTime(nameof(A14104.ALPC2)).OldIsNull(),
	    Custom_TotalLiability = Context.TryParseDecimal(nameof(A14104.ALPC3)),
	    Created_ById = Context.TryParseLong(nameof(A14104.RecCreatedBy)),
	    Created_At = Context.TryParseDateTime(nameof(A14104.RecCreatedDate)).OldIsNull(),
	    Updated_ById = Context.TryParseLong(nameof(A14104.RecModifiedBy)),
	    Updated_At = Context.TryParseDateTime(nameof(A14104.RecModifiedDate)).OldIsNull(),
    };

    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
	    // tableName holds only the column list, because List joins the names with ", ": the first
	    // two give "MyJMID, PracArea3", and the whole call yields fifteen names in this order.
	    var tableName = List(nameof(A14104.MyJMID), 
		    nameof(A14104.PracArea3), 
		    nameof(A14104.Office), 
		    nameof(A14104.StatusVal1), 
		    nameof(A14104.StatusVal2), 
		    nameof(A14104.DateOpened), 
		    nameof(A14104.DateClosed), 
		    nameof(A14104.RefCode), 
		    nameof(A14104.JM_Name), 
		    nameof(A14104.ALPC2),  // incident date
		    nameof(A14104.ALPC3), // total liability
		    nameof(A14104.RecCreatedBy),
		    nameof(A14104.RecCreatedDate),
		    nameof(A14104.RecModifiedBy),
		    nameof(A14104.RecModifiedDate));
	  
	    return ListAsync<Matter>(ConnectionString, ConnectionType, Parser, tableName, Token);
    }
    
    /// <summary>
    /// Writes nameof(Matter) rather than the runtime type name, so a record derived from Matter
    /// would still print as Matter. PrintMembers returns true, so a space always goes before the
    /// closing brace.
    /// </summary>
    public override string ToString() {
		var builder = new StringBuilder();
		builder.Append(nameof(Matter));
		builder.Append(" {");
		if (this.PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}
    
    /// <summary>
    /// The base members come first, then a comma, then these. A property with no value prints
    /// nothing after its label, because Nullable.ToString returns an empty string, so a null
    /// OfficeId shows as "OfficeId = ,".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder) {
		if (base.PrintMembers(builder)) {
			builder.Append(", ");
		}
        builder.Append("PracticeArea3Id = ");
        builder.Append(this.PracticeArea3Id.ToString());
		builder.Append(", OfficeId = ");
        builder.Append(this.OfficeId.ToString());
		builder.Append(", StatusValue1Id = ");
        builder.Append(this.StatusValue1Id.ToString());
		builder.Append(", StatusValue2Id = ");
        builder.Append(this.StatusValue2Id.ToString());
		builder.Append(", Date_Opened = ");
        builder.Append(this.Date_Opened.ToString());
		builder.Append(", Date_Closed = ");
        builder.Append(this.Date_Closed.ToString());
		builder.Append(", ReferenceCode = ");
        builder.Append(this.ReferenceCode);
		builder.Append(", Subject = ");
        builder.Append(this.Subject);
        builder.Append(", Custom_IncidentDate = ");
        builder.Append(this.Custom_IncidentDate.ToString());
        builder.Append(", Custom_TotalLiability = ");
        builder.Append(this.Custom_TotalLiability.ToString());
		return true;
	}
}
