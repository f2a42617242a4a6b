/*
 * Describes a link from one contact to another through two relationship labels and the other
 * contact's id, each optional. Request content is the base content with these three fields added.
 * ToString prints them after the base members.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactRelatedContactCommand : JsonCommandBase
{
    public Optional<string> PrimaryContactRelationship { get; init; }
    public Optional<string> SecondaryContactRelationship { get; init; }
    public Optional<string> SecondaryContactId { get; init; }
    protected override ExpandoObject GetNextContent()
    {
        // Each AddCustom call here also receives the ContactRelatedContactJson field set next to
        // the JSON name, which ContactPhoneCommand does not pass.
        var FieldSet = JsonFields.ContactRelatedContactJson;
        return base.GetNextContent()
            .AddCustom(PrimaryContactRelationship, FieldSet, @"PrimaryContactRelationship")
            .AddCustom(SecondaryContactRelationship, FieldSet, @"SecondaryContactRelationship")
            .AddCustom(SecondaryContactId, FieldSet, @"SecondaryContactId");
    }
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(@"ContactRelatedContactCommand");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The comma is written only when the base printed members, so this record's list never
        // starts with a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(@"PrimaryContactRelationship = ");
        builder.Append(PrimaryContactRelationship);
        builder.Append(@", SecondaryContactRelationship = ");
        builder.Append(SecondaryContactRelationship);
        builder.Append(@", SecondaryContactId = ");
        builder.Append(SecondaryContactId);
        return true;
    }
}
