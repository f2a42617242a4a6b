/*
 * Models a contact as a record on top of JsonBase: a nested ContactJsonContact plus notes,
 * reference, name, label and creation details. It renders itself for the debugger display and,
 * through ToString, as text whose member list comes from PrintMembers.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.LeanLaw;

public record ContactJson : JsonBase
{
    public ContactJsonContact? Contact { get; init; }
    public string? Notes { get; init; }
    public string? Reference { get; init; }
    public string? Name { get; init; }
    public string? Label { get; init; }
    public string? CreatedBy { get; init; }
    public DateTimeOffset CreatedAt { get; init; }

    /// <summary>
    /// Keeps whatever the base display contributes and adds Name as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append(nameof(ContactJson)).Append(" { ");

        // PrintMembers here always returns true, so a space always comes before the closing brace.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base printed something, so the list never starts
        // with a comma.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Contact)).Append(" = ");
        // Contact is rendered through its own ToString, so the nested contact and its address
        // appear inline; a null member leaves only its label.
        builder.Append(Contact);
        builder.Append(", ").Append(nameof(Notes)).Append(" = ");
        builder.Append(Notes);
        builder.Append(", ").Append(nameof(Reference)).Append(" = ");
        builder.Append(Reference);
        builder.Append(", ").Append(nameof(Name)).Append(" = ");
        builder.Append(Name);
        builder.Append(", ").Append(nameof(Label)).Append(" = ");
        builder.Append(Label);
        builder.Append(", ").Append(nameof(CreatedBy)).Append(" = ");
        builder.Append(CreatedBy);
        builder.Append(", ").Append(nameof(CreatedAt)).Append(" = ");
        builder.Append(CreatedAt);

        return true;
    }
}
