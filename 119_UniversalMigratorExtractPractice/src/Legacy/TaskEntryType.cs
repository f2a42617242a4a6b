/*
 * Maps rows of one legacy table into immutable TaskEntryType records that carry a subject,
 * description, snippet, expansion and deleted flag on top of the shared audit fields. ListAsync
 * builds a SELECT over the same column descriptors that Parser reads, then hands both to the
 * connection-string ListAsync extension, which uses Parser to turn each row into a record.
 * ToString, PrintMembers, GetHashCode and Equals are written out by hand, and each one adds the
 * same five members after the base record's members. A new property therefore has to be added to
 * all four to keep printing and value equality consistent.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal partial record TaskEntryType : AuditRecord<long> {
    public required string Subject { get; init; }

    public required string Description { get; init; }

    public required string Snippet { get; init; }

    public required string Expansion { get; init; }

    public required bool IsDeleted { get; init; }

    /// <summary>
    /// The debugger display keeps whatever the base builder shows and appends only Subject as data.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    /// <summary>
    /// Each string column is read through TryParseString with true and then marked with !, which
    /// only silences the nullable warning, so nothing here checks for null at run time. The audit
    /// fields go through the context's dedicated helpers rather than the generic parsers.
    /// </summary>
    private static TaskEntryType Parser(DataReaderParserContext Context) => new() {
        Id = Context.TryParseLong(idField),

        Subject = Context.TryParseString(subjectField, true)!,

        Description = Context.TryParseString(descriptionField, true)!,

        Snippet = Context.TryParseString(snippetField, true)!,

        Expansion = Context.TryParseString(expansionField, true)!,

        IsDeleted = Context.IsDeleted(isDeletedField),

        UniqueId = Context.UniqueId(uniqueIdField),

        Created_At = Context.CreatedOn(createdOnField),

        Updated_At = Context.LastUpdatedOn(lastUpdatedOnField),

        Created_By_UserName = Context.CreatedBy(createdByField),

        Updated_By_UserName = Context.LastUpdatedBy(lastUpdatedByField)
    };

    public static IAsyncEnumerable<TaskEntryType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // The column list must include every descriptor that Parser reads. Rows come back in
        // ascending id order under a nolock table hint.
        var SqlStatement = $$"""
            select
                {{idField.Name}},
                {{subjectField.Name}},
                {{descriptionField.Name}},
                {{snippetField.Name}},
                {{expansionField.Name}},
                {{isDeletedField.Name}},
                {{uniqueIdField.Name}},
                {{createdByField.Name}},
                {{lastUpdatedByField.Name}},
                {{createdOnField.Name}},
                {{lastUpdatedOnField.Name}}
            from {{tableName}} with (nolock) order by {{idField.Name}}
            """;

        return ConnectionString.ListAsync(ConnectionType, Parser, SqlStatement, Token);
    }

    public override string ToString() {
        var builder = new System.Text.StringBuilder();
        builder.Append("TaskEntryType");
        builder.Append(" { ");
        // PrintMembers here always returns true, so the closing brace always follows a space,
        // giving text such as TaskEntryType { ..., Subject = A, ..., IsDeleted = False }.
        if (PrintMembers(builder))
            builder.Append(" ");
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder) {
        if (base.PrintMembers(builder)) {
            builder.Append(", ");
        }
        builder.Append(nameof(Subject));
        builder.Append(" = ");
        builder.Append((object?)Subject);
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append((object?)Description);
        builder.Append(", ");
        builder.Append(nameof(Snippet));
        builder.Append(" = ");
        builder.Append((object?)Snippet);
        builder.Append(", ");
        builder.Append(nameof(Expansion));
        builder.Append(" = ");
        builder.Append((object?)Expansion);
        builder.Append(", ");
        builder.Append(nameof(IsDeleted));
        builder.Append(" = ");
        builder.Append(IsDeleted.ToString());
        return true;
    }

    /// <summary>
    /// Starting from the base hash, each step multiplies the running hash by -1521134295 and adds
    /// the next member's hash, so the order Subject, Description, Snippet, Expansion, IsDeleted
    /// shapes the result.
    /// </summary>
    public override int GetHashCode() => (((((((((base.GetHashCode() * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Subject)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Description)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Snippet)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Expansion)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsDeleted);

    public virtual bool Equals(TaskEntryType? other) => (object)this == other || (base.Equals((AuditRecord<long>?)other) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Subject, other.Subject) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Description, other.Description) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Snippet, other.Snippet) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Expansion, other.Expansion) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsDeleted, other.IsDeleted));
}
