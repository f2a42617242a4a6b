/*
 * Defines a record for a contact's role in a matter, made of an id, a name and a color, and an
 * internal wrapper that holds an optional array of these roles. Both records write their members
 * by hand on top of their JsonRecord base: text output, hashing, equality and copying each call
 * the base first and then handle their own properties. Each record also declares its own equality
 * contract type.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactRoleJson : System.Text.Json.JsonRecord, IEquatable<ContactRoleJson>
{
    public long RoleInMatterId { get; init; }

    /// <summary>
    /// Defaults to empty rather than null, so an instance that never sets these strings prints and
    /// compares them as empty text.
    /// </summary>
    public string RoleInMatterName { get; init; } = string.Empty;

    public string Color { get; init; } = string.Empty;

    #region Debug

    /// <summary>
    /// Sends the id to the builder's Id part, the name to Data and the color to Postfix, each Add
    /// continuing the chain from the part named just before it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(RoleInMatterId).Data
            .Add(RoleInMatterName).Postfix
            .Add(Color);
    }


    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(Literals.ContactRoleJson);
        builder.Append(Literals.RecordToStringStart);
        // PrintMembers always returns true, so the output always ends with a space and a closing
        // brace after the three fields.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Literals.SpaceCharacter);
        }

        builder.Append(Literals.RoleInMatterId);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(RoleInMatterId.ToString());
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.RoleInMatterName);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(RoleInMatterName);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.Color);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(Color);
        return true;
    }

    #endregion

    #region Generated Equality: ContactRoleJson

    public override int GetHashCode()
    {
        // Combines the base hash with the id, the name and then the color, multiplying by the same
        // constant before each addition, so the field order affects the value.
        return (((base.GetHashCode() * -1521134295) +
                EqualityComparer<long>.Default.GetHashCode(RoleInMatterId)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(RoleInMatterName)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(Color);
    }

    /// <summary>
    /// Reports ContactRoleJson as this record's equality contract type; a derived record has to
    /// override it again to report its own type.
    /// </summary>
    protected override System.Type EqualityContract => typeof(ContactRoleJson);

    public virtual bool Equals(ContactRoleJson other)
    {
        // Returns true for the same instance; otherwise the base must match, then id, name and
        // color are compared in that order, the strings ordinally.
        return ReferenceEquals(this, other) || base.Equals(other) &&
            EqualityComparer<long>.Default.Equals(RoleInMatterId, other.RoleInMatterId) &&
            EqualityComparer<string>.Default.Equals(RoleInMatterName, other.RoleInMatterName) &&
            EqualityComparer<string>.Default.Equals(Color, other.Color);
    }

    /// <summary>
    /// Copies the base state first, then the id and the two strings; these are init-only, so
    /// copying happens here and in object initializers.
    /// </summary>
    protected ContactRoleJson(ContactRoleJson original) : base(original)
    {
        RoleInMatterId = original.RoleInMatterId;
        RoleInMatterName = original.RoleInMatterName;
        Color = original.Color;
    }

    public ContactRoleJson()
    {
    }

    #endregion
}

internal record ContactRoleListJson : System.Text.Json.JsonRecord, IEquatable<ContactRoleListJson>
{
    /// <summary>
    /// Nullable, so a missing array stays distinct from an empty one.
    /// </summary>
    public ImmutableArray<ContactRoleJson>? MatterRoles { get; init; }

    #region Debug

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(Literals.ContactRoleListJson);
        builder.Append(Literals.RecordToStringStart);
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Literals.SpaceCharacter);
        }

        builder.Append(Literals.MatterRoles);
        builder.Append(Literals.EqualsCharacter);
        // A null MatterRoles turns into an empty string here, which leaves only the name and the
        // equals sign in the output.
        builder.Append(MatterRoles.ToString());
        return true;
    }

    #endregion

    #region Generated Equality: ContactRoleListJson

    public override int GetHashCode()
    {
        // An ImmutableArray hashes by its wrapped array instance and not by its elements, so two
        // lists holding equal roles in separate arrays usually hash differently.
        return base.GetHashCode() *
                -1521134295 + EqualityComparer<ImmutableArray<ContactRoleJson>?>.Default.GetHashCode(MatterRoles);
    }

    protected override System.Type EqualityContract => typeof(ContactRoleListJson);

    public virtual bool Equals(ContactRoleListJson other)
    {
        // Two null arrays count as equal; two non-null arrays are equal only when they wrap the
        // same array instance, whatever their elements.
        return ReferenceEquals(this, other) || base.Equals(other) &&
            EqualityComparer<ImmutableArray<ContactRoleJson>?>.Default.Equals(MatterRoles, other.MatterRoles);
    }

    protected ContactRoleListJson(ContactRoleListJson original) : base(original)
    {
        // Shares the original's array rather than duplicating it, which is enough because an
        // ImmutableArray cannot be changed after it is created.
        MatterRoles = original.MatterRoles;
    }

    public ContactRoleListJson()
    {
    }

    #endregion
}
