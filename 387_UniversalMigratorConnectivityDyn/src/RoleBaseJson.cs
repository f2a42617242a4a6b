/*
 * Maps a role record from JSON onto the audit base, storing the role key in the inherited Id and
 * adding Id_Unique and Name. Each hand-written record member chains to the base and then handles
 * those two properties, so a new property belongs in all of them.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public record RoleBaseJson : AuditBaseJson
{
    /// <summary>
    /// The base property holds the value, so an Id read from "roleid" is what the base's equality,
    /// hashing and printing use.
    /// </summary>
    [JsonPropertyName("roleid")]
    public override string? Id { get => base.Id; init => base.Id = value; }

    [JsonPropertyName("roleidunique")]
    public string? Id_Unique { get; init; }

    public string? Name { get; init; }

    #region Property Machinery

    protected override System.Type EqualityContract
        => typeof(RoleBaseJson);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Name goes after whatever the base already put in Data.
        var x = base.GetDebuggerDisplayBuilder(Builder);
        x.Data.Add(Name);
        return x;
    }

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(nameof(RoleBaseJson));
        sb.Append(" { ");
        if (this.PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Id_Unique = ");
        builder.Append((object?)this.Id_Unique);
        builder.Append(", Name = ");
        builder.Append((object?)this.Name);
        return true;
    }

    public override int GetHashCode() =>
        HashCode.Combine(
            base.GetHashCode()
          , this.Id_Unique
          , this.Name
            );

    /// <summary>
    /// Id_Unique and Name are compared only after base.Equals succeeds.
    /// </summary>
    public virtual bool Equals(RoleBaseJson? other) =>
        (object)this == other || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(Id_Unique, other!.Id_Unique) && EqualityComparer<string?>.Default.Equals(Name, other.Name));

    /// <summary>
    /// with-expressions run this; base(original) copies the inherited members, Id included.
    /// </summary>
    protected RoleBaseJson(RoleBaseJson original) : base(original)
    {
        this.Id_Unique = original.Id_Unique;
        this.Name = original.Name;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RoleBaseJson" /> class with no initial values.
    /// </summary>
    public RoleBaseJson() : base() { }
    #endregion
}
