/*
 * Maps each row of the A4110 source to a MatterNote record and streams the notes through the
 * shared LegacyParser.ListAsync, which calls Parser for each row. The column list and Parser name
 * the same A4110 members through nameof. ToString lists the inherited audit fields before the
 * note's own fields.
 */
using System.Collections.Generic;
using System.Text;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.Legacy.LegacyParser;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterNote : LegacyBase {
    public required bool IsActive { get; init; }

    public required long? MatterId { get; init; }

    public required long? CategoryId { get; init; }

    public required long? DisplayOrder { get; init; }

    public required string Description { get; init; }

    /// <summary>
    /// Shows the description as data, then MatterId and CategoryId as labeled postfix expressions
    /// after the base display.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
	    base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description).Postfix.AddExpression(this.MatterId, nameof(this.MatterId)).Postfix.AddExpression(this.CategoryId, nameof(this.CategoryId));
    
    /// <summary>
    /// Only CategoryId passes through DefaultIsNull, while MatterId and DisplayOrder keep whatever
    /// TryParseLong returns. IsActive takes TryParseBool's result as a non-nullable bool.
    /// Description uses ! only to silence the nullable warning, so a null value is not caught here.
    /// </summary>
    private static MatterNote Parser(DataReaderParserContext Context) => new() {
	    Id = Context.TryParseLong(nameof(A4110.NoteID)),
	    IsActive = Context.TryParseBool(nameof(A4110.Active)),
	    CategoryId = Context.TryParseLong(nameof(A4110.Category)).DefaultIsNull(),
	    MatterId = Context.TryParseLong(nameof(A4110.MatterID)),
	    DisplayOrder = Context.TryParseLong(nameof(A4110.DispOrder)),
	    Description = Context.TryParseString(nameof(A4110.DescriptTitle))!,
	    Created_ById = Context.TryParseLong(nameof(A4110.RecCreatedBy)),
	    Created_At = Context.TryParseDateTime(nameof(A4110.RecCreatedDate)).OldIsNull(),
	    Updated_ById = Context.TryParseLong(nameof(A4110.RecModifiedBy)),
	    Updated_At = Context.TryParseDateTime(nameof(A4110.RecModifiedDate)).OldIsNull(),
    };

    public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
	    // Builds "NoteID, Active, Category, ..." from ten A4110 member names. Any column that
	    // Parser reads belongs in this list as well.
	    var tableName = List(nameof(A4110.NoteID), 
		    nameof(A4110.Active), 
		    nameof(A4110.Category), 
		    nameof(A4110.MatterID), 
		    nameof(A4110.DispOrder), 
		    nameof(A4110.DescriptTitle),
		    nameof(A4110.RecCreatedBy),
		    nameof(A4110.RecCreatedDate),
		    nameof(A4110.RecModifiedBy),
		    nameof(A4110.RecModifiedDate));
	  
	    return ListAsync<MatterNote>(ConnectionString, ConnectionType, Parser, tableName, Token);
	}
    
    public override string ToString() {
		var builder = new StringBuilder();
		builder.Append(nameof(MatterNote));
		builder.Append(" {");
		if (this.PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}
    
    /// <summary>
    /// Prints IsActive as True or False, then the nullable ids, which print as empty text when they
    /// have no value.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder) {
		if (base.PrintMembers(builder)) {
			builder.Append(", ");
		}
        builder.Append("IsActive = ");
        builder.Append(this.IsActive.ToString());
		builder.Append(", EventId = ");
        builder.Append(this.MatterId.ToString());
		builder.Append(", CategoryId = ");
        builder.Append(this.CategoryId.ToString());
		builder.Append(", DisplayOrder = ");
        builder.Append(this.DisplayOrder.ToString());
		builder.Append(", Subject = ");
        builder.Append(this.Description);
		return true;
	}
}
