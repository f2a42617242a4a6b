/*
 * Attachment record type that adds no members to ActivityMimeAttachmentBaseJson, so printing,
 * hashing, equality and copying all defer to the base record. EqualityContract returns this exact
 * type, which tells it apart from a base-type instance with the same values wherever the contract
 * is compared.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public record ActivityMimeAttachmentJson : UniversalMigrator.Connectivity.DynamicsBase.ActivityMimeAttachmentBaseJson
{
    protected override System.Type EqualityContract => typeof(ActivityMimeAttachmentJson);

    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append("ActivityMimeAttachmentJson");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
            stringBuilder.Append(' ');
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// Reference equality short-circuits, and otherwise the base comparison alone decides, because
    /// this type declares no fields of its own.
    /// </summary>
    public virtual bool Equals(ActivityMimeAttachmentJson? other) => ReferenceEquals(this, other) || base.Equals(other);

    protected ActivityMimeAttachmentJson(ActivityMimeAttachmentJson original) : base(original) { }

    public ActivityMimeAttachmentJson() { }
}
