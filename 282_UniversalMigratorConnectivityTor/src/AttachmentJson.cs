/*
 * Attachment record type that adds no members to AttachmentBaseJson, so its ToString, hash,
 * equality and copy all defer to the base record while carrying this type's name and equality
 * contract.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public record AttachmentJson : UniversalMigrator.Connectivity.DynamicsBase.AttachmentBaseJson
{
    protected override System.Type EqualityContract => typeof(AttachmentJson);

    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new();
        stringBuilder.Append("AttachmentJson");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
            stringBuilder.Append(' ');
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(AttachmentJson? other) => ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Copy constructor used by with-expressions; it copies only base state because this type
    /// declares no properties.
    /// </summary>
    protected AttachmentJson(AttachmentJson original) : base(original) { }

    public AttachmentJson() { }
}
