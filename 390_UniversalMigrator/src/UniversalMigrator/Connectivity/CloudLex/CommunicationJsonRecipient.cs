/*
 * Holds one recipient entry of a mail message: user id, names, role, mail address and a numeric
 * Type. It derives from JsonRecord<long>, so the base's own state takes part in equality, hashing
 * and printing before these six properties. Equality, hashing, text output and the copy
 * constructor are spelled out per property. A new property has to be added to each, or it drops
 * out of comparisons and resets in with-copies.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record CommunicationJsonRecipient : JsonRecord<long>
{
    /// <summary>
    /// Because base.Equals compares this value, derived recipient types never equal this one.
    /// </summary>
    protected override Type EqualityContract => typeof(CommunicationJsonRecipient);

    public long? User_Id { init; get; }

    public string? First_Name { init; get; }

    public string? Last_Name { init; get; }

    public string? Role { init; get; }

    public string? Mail_To { init; get; }

    public long? Type { init; get; }

    /// <summary>
    /// Both the numeric Type and the Role string are added as type entries. The mail address is
    /// shown as data and the first and last names as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(this.Type)
        .Type.Add(this.Role)
        .Data.Add(this.Mail_To)
        .Postfix.Add([this.First_Name, this.Last_Name])
        ;

    public override string ToString()
    {
#pragma warning disable CA1305

        StringBuilder Builder = new();

        Builder.Append("CommunicationJsonRecipient");

        Builder.Append(" { ");

        // PrintMembers here always returns true, so ToString always writes a space before the
        // closing brace.
        if (PrintMembers(Builder))

            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();

#pragma warning restore CA1305
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Adds the separator only when the base printed members of its own.
        if (base.PrintMembers(builder))

            builder.Append(", ");

        builder.Append("User_Id = ");

        builder.Append(User_Id.ToString());

        builder.Append(", ");

        builder.Append("First_Name = ");

        // Append(object) writes nothing for null, so a missing first name prints as "First_Name =
        // " with nothing after it.
        builder.Append((object?)First_Name);

        builder.Append(", ");

        builder.Append("Last_Name = ");

        builder.Append((object?)Last_Name);

        builder.Append(", ");

        builder.Append("Role = ");

        builder.Append((object?)Role);

        builder.Append(", ");

        builder.Append("Mail_To = ");

        builder.Append((object?)Mail_To);

        builder.Append(", ");

        builder.Append("Type = ");

        // Nullable ToString yields an empty string when Type is null.
        builder.Append(Type.ToString());

        return true;
    }

    /// <summary>
    /// Mixes the base hash with the six properties in declaration order, multiplying by -1521134295
    /// before adding each one.
    /// </summary>
    public override int GetHashCode() => (((((base.GetHashCode() * -1521134295
        + EqualityComparer<long?>.Default.GetHashCode(this.User_Id)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.First_Name)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.Last_Name)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.Role)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.Mail_To)) * -1521134295
        + EqualityComparer<long?>.Default.GetHashCode(this.Type)
        ;

    /// <summary>
    /// &amp;&amp; binds tighter than ||. The result is true on the same reference, or else only
    /// when base.Equals and all six property comparisons pass.
    /// </summary>
    public virtual bool Equals(CommunicationJsonRecipient? other) => (object)this == other || base.Equals(other)
        && EqualityComparer<long?>.Default.Equals(this.User_Id, other.User_Id)
        && EqualityComparer<string?>.Default.Equals(this.First_Name, other.First_Name)
        && EqualityComparer<string?>.Default.Equals(this.Last_Name, other.Last_Name)
        && EqualityComparer<string?>.Default.Equals(this.Role, other.Role)
        && EqualityComparer<string?>.Default.Equals(this.Mail_To, other.Mail_To)
        && EqualityComparer<long?>.Default.Equals(this.Type, other.Type)
        ;

    /// <summary>
    /// with-expressions copy through this constructor. Any property not assigned here would reset
    /// to its default in the copy.
    /// </summary>
    protected CommunicationJsonRecipient(CommunicationJsonRecipient original) : base(original)
    {
        this.User_Id = original.User_Id;
        this.First_Name = original.First_Name;
        this.Last_Name = original.Last_Name;
        this.Role = original.Role;
        this.Mail_To = original.Mail_To;
        this.Type = original.Type;
    }

    /// <summary>
    /// Parameterless constructor for the JSON serializer, which sets the init properties
    /// afterwards.
    /// </summary>
    public CommunicationJsonRecipient() : base()
    {
    }
}
