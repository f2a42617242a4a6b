/*
 * Maps rows of a legacy link table into UserRole records that pair a user id with a role id, plus
 * the shared audit fields. ListAsync queries the columns that Parser reads, ordered by id, and the
 * connection-string ListAsync extension turns each row into a record through Parser. Equality,
 * hashing and printing add just UserId and RoleId to the base record's members.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal partial record UserRole : AuditRecord<long> {
    public required long UserId { get; init; }

    public required long RoleId { get; init; }

    /// <summary>
    /// Overrides the debugger display without adding anything, so it shows exactly what the base
    /// builder shows.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// UserId and RoleId are read with the same TryParseLong helper as the row id. Nothing here
    /// checks that the referenced user or role exists.
    /// </summary>
    private static UserRole Parser(DataReaderParserContext Context) => new() {
        Id = Context.TryParseLong(idField),

        UserId = Context.TryParseLong(userIdField),

        RoleId = Context.TryParseLong(roleIdField),

        UniqueId = Context.UniqueId(uniqueIdField),

        Created_At = Context.CreatedOn(createdOnField),

        Updated_At = Context.LastUpdatedOn(lastUpdatedOnField),

        Created_By_UserName = Context.CreatedBy(createdByField),

        Updated_By_UserName = Context.LastUpdatedBy(lastUpdatedByField)
    };

    public static IAsyncEnumerable<UserRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        var SqlStatement = $$"""
            select
                {{idField.Name}},
                {{userIdField.Name}},
                {{roleIdField.Name}},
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
        builder.Append("UserRole");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(" ");
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder) {
        if (base.PrintMembers(builder)) {
            builder.Append(", ");
        }
        builder.Append(nameof(UserId));
        builder.Append(" = ");
        builder.Append(UserId.ToString());
        builder.Append(", ");
        builder.Append(nameof(RoleId));
        builder.Append(" = ");
        builder.Append(RoleId.ToString());
        return true;
    }

    /// <summary>
    /// With two long members, the hash is ((base * -1521134295) + hash(UserId)) * -1521134295 +
    /// hash(RoleId).
    /// </summary>
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(UserId)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(RoleId);

    /// <summary>
    /// Two links are equal only when the base comparison passes and both ids match. The same
    /// reference short-circuits to true.
    /// </summary>
    public virtual bool Equals(UserRole? other) => (object)this == other || (base.Equals((AuditRecord<long>?)other) && global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(UserId, other.UserId) && global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(RoleId, other.RoleId));
}
