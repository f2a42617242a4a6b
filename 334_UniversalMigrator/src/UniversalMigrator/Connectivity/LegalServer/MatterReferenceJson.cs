/*
 * Carries a reference to one matter: an optional long id, a uuid and three text fields, with the
 * id and uuid bound by System.Text.Json to matter_id and matter_uuid. Printing, hashing, equality
 * and copying defer to the base first and then cover Matter, Matter_Name and
 * Matter_Identification_Number in that order.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

public record MatterReferenceJson : UuidBase<long?>
{
    /// <summary>
    /// Overridden with its own auto-property, so the value is stored in this record; reads through
    /// the virtual Id member dispatch here.
    /// </summary>
    [JsonPropertyName("matter_id")]
    public override long? Id { get; init; }
    /// <summary>
    /// Unlike Id, the uuid override forwards get and init to the base property, keeping a single
    /// stored value.
    /// </summary>
    [JsonPropertyName("matter_uuid")]
    public override string Uuid { get => base.Uuid; init => base.Uuid = value; }
    public string Matter { get; init; }
    public string Matter_Name { get; init; }
    public string Matter_Identification_Number { get; init; }

    #region Printability
    /// <summary>
    /// Adds the name, then the matter text, then the identification number to the base display
    /// data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Matter_Name, Matter, Matter_Identification_Number);

    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("MatterReferenceJson { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Returns true in every case; the ", " goes in only when the base wrote members first.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if(base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Matter = ");
        builder.Append(Matter);
        builder.Append(", Matter_Name = ");
        builder.Append(Matter_Name);
        builder.Append(", Matter_Identification_Number = ");
        builder.Append(Matter_Identification_Number);
        return true;
    }
    #endregion

    #region Equality
    /// <summary>
    /// Uses the same multiply-and-add folding over the base hash as CompanyJson, applied to three
    /// strings; a null string adds 0.
    /// </summary>
    public override int GetHashCode()
    {
        var hashCode = base.GetHashCode();
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Matter);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Matter_Name);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Matter_Identification_Number);
        return hashCode;
    }

    public virtual bool Equals(MatterReferenceJson other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Matter, other.Matter) && EqualityComparer<string>.Default.Equals(Matter_Name, other.Matter_Name) && EqualityComparer<string>.Default.Equals(Matter_Identification_Number, other.Matter_Identification_Number);
    #endregion

    #region Cloning
    /// <summary>
    /// Copies the three matter text fields after the base constructor has run with the same
    /// original.
    /// </summary>
    protected MatterReferenceJson(MatterReferenceJson original) : base(original)
    {
        Matter = original.Matter;
        Matter_Name = original.Matter_Name;
        Matter_Identification_Number = original.Matter_Identification_Number;
    }

    public MatterReferenceJson()
    {
    }
    #endregion
}
