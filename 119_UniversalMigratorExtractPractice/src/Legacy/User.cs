/*
 * Maps rows of a legacy user table into immutable User records with a user name, email, active
 * flag and deleted flag alongside the shared audit fields. ListAsync selects the columns that
 * Parser reads and passes both to the connection-string ListAsync extension, which builds one
 * record per row. The hand-written ToString, PrintMembers, GetHashCode and Equals all cover the
 * same four members after the base ones, so they must change together.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal partial record User : AuditRecord<long> {
    public required string UserName { get; init; }

    public required bool IsActive { get; init; }

    public required bool IsDeleted { get; init; }

    public required string Email { get; init; }

    /// <summary>
    /// The debugger view appends UserName as data and reports IsActive as the enabled status.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(UserName)
            .Status.IsEnabled(IsActive);

    /// <summary>
    /// The source stores a disabled flag, so IsActive is its negation: a disabled value of true
    /// gives IsActive false, and false gives true. The string columns use ! only to silence the
    /// nullable warning, with no null check at run time.
    /// </summary>
    private static User Parser(DataReaderParserContext Context) => new() {
        Id = Context.TryParseLong(idField),

        UserName = Context.TryParseString(userNameField, true)!,

        Email = Context.TryParseString(emailField, true)!,

        IsDeleted = Context.IsDeleted(isDeletedField),

        IsActive = !Context.TryParseBool(isDisabledField),

        UniqueId = Context.UniqueId(uniqueIdField),

        Created_At = Context.CreatedOn(createdOnField),

        Updated_At = Context.LastUpdatedOn(lastUpdatedOnField),

        Created_By_UserName = Context.CreatedBy(createdByField),

        Updated_By_UserName = Context.LastUpdatedBy(lastUpdatedByField)
    };

    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // The select list reads isDisabledField rather than an active column, because Parser
        // derives IsActive from it. Results are ordered by id under a nolock hint.
        var SqlStatement = $$"""
            select
                {{idField.Name}},
                {{userNameField.Name}},
                {{emailField.Name}},
                {{isDeletedField.Name}},
                {{isDisabledField.Name}},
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
        builder.Append("User");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(" ");
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Base members are printed first, followed by a comma when the base reports that it wrote any.
    /// The order here (UserName, IsActive, IsDeleted, Email) differs from the select list and
    /// affects only the text.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder) {
        if (base.PrintMembers(builder)) {
            builder.Append(", ");
        }
        builder.Append(nameof(UserName));
        builder.Append(" = ");
        builder.Append((object?)UserName);
        builder.Append(", ");
        builder.Append(nameof(IsActive));
        builder.Append(" = ");
        builder.Append(IsActive.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsDeleted));
        builder.Append(" = ");
        builder.Append(IsDeleted.ToString());
        builder.Append(", ");
        builder.Append(nameof(Email));
        builder.Append(" = ");
        builder.Append((object?)Email);
        return true;
    }

    /// <summary>
    /// Combines the base hash with UserName, IsActive, IsDeleted and Email, multiplying by
    /// -1521134295 before adding each one, so records that are equal under Equals produce the same
    /// hash.
    /// </summary>
    public override int GetHashCode() => (((((((base.GetHashCode() * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(UserName)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsActive)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsDeleted)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Email);

    public virtual bool Equals(User? other) => (object)this == other || (base.Equals((AuditRecord<long>?)other) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(UserName, other.UserName) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive) && global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsDeleted, other.IsDeleted) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Email, other.Email));
}
