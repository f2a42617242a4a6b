using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

/// <summary>
/// Base for extracted legacy rows: adds the four creation and update audit fields that every
/// derived record prints after the inherited members.
/// </summary>
internal abstract record LegacyBase : LegacyRecord<long> {
    public required long? Created_ById { get; init; }

    public required DateTime? Created_At { get; init; }

    public required long? Updated_ById { get; init; }

    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// The query that reads the given columns of a record's table. The table's name and the rest of
    /// the query text are not in this repository, so the query is the list of the columns alone.
    /// </summary>
    protected static string List(params string[] Columns) => string.Join(", ", Columns);
    
    public override string ToString() {
        var builder = new StringBuilder();
		builder.Append(this.GetType().Name);
		builder.Append(" {");
		if (this.PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}
    
    /// <summary>
    /// Returns true always, so a derived record can rely on appending ", " before its own members;
    /// the separator before the audit fields is added only when the inherited printer wrote
    /// something.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder) {
		if (base.PrintMembers(builder)) {
			builder.Append(", ");
		}
        builder.Append("CreatorId = ");
        builder.Append(this.Created_ById.ToString());
        builder.Append(", Created = ");
        builder.Append(this.Created_At.ToString());
        builder.Append(", UpdateById = ");
        builder.Append(this.Updated_ById.ToString());
        builder.Append(", Updated = ");
        builder.Append(this.Updated_At.ToString());
		return true;
	}
}
