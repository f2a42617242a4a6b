using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Record for a user's membership in a role; its own key is read from "systemuserroleid".
/// </summary>
public record RoleMemberBaseJson : JsonBase
{
    /// <summary>
    /// Only the JSON name changes; the value lives in the base Id.
    /// </summary>
    [JsonPropertyName("systemuserroleid")]
    public override string? Id { get => base.Id; init => base.Id = value; }

    /// <summary>
    /// No JsonPropertyName here, so the names SystemUserId and RoleId must match the payload under
    /// the serializer's name settings.
    /// </summary>
    public string? SystemUserId { get; init; }
    public string? RoleId { get; init; }

    #region Property Machinery

    /// <inheritdoc />
    protected override Type EqualityContract
        => typeof(RoleMemberBaseJson);

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(nameof(RoleMemberBaseJson));
        sb.Append(" { ");
        if (this.PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// SystemUserId and RoleId are always printed, even when null.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("SystemUserId = ");
        builder.Append((object?)this.SystemUserId);
        builder.Append(", RoleId = ");
        builder.Append((object?)this.RoleId);
        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode()
        => HashCode.Combine(
            base.GetHashCode(),
            this.SystemUserId,
            this.RoleId
        );

    /// <summary>
    /// Determines whether the specified <see cref="RoleMemberBaseJson"/> instance is considered equal to another instance.
    /// </summary>
    /// <remarks>
    /// Two instances are considered equal if the base class <see cref="JsonBase"/> members are equal
    /// and their <see cref="SystemUserId"/> and
    /// <see cref="RoleId"/> properties are equal.
    /// </remarks>
    /// <param name="other">
    /// The <see cref="RoleMemberBaseJson"/> instance to compare with the current instance.
    /// </param>
    /// <returns>
    /// true if the specified <paramref name="other"/> instance is equal to the current instance;
    /// otherwise, false.
    /// </returns>
    public virtual bool Equals(RoleMemberBaseJson? other)
        => ((object)this == other || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(this.SystemUserId, other!.SystemUserId) && EqualityComparer<string?>.Default.Equals(this.RoleId, other.RoleId)));

    /// <summary>
    /// Initializes a new instance of the <see cref="RoleMemberBaseJson" /> class that is a copy of the specified instance.
    /// </summary>
    /// <remarks>
    /// Only the member fields, <see cref="SystemUserId" /> and <see cref="RoleId" />, are copied.
    /// The <see cref="JsonBase" /> constructor is used to copy the base class members.
    /// </remarks>
    /// <param name="original">
    /// The instance to copy. This parameter cannot be null.
    /// </param>
    protected RoleMemberBaseJson(RoleMemberBaseJson original) : base(original)
    {
        this.SystemUserId = original.SystemUserId;
        this.RoleId = original.RoleId;
    }

    /// <summary>
    /// Parameterless constructor used by the deserializer; both ids stay null when the payload
    /// omits them.
    /// </summary>
    public RoleMemberBaseJson() : base() { }
    #endregion
}
