/*
 * Describes a change to a contact's phone entry as four optional fields. Request content is built
 * by adding each field onto the content from the base command. The record string prints these
 * members after the base's.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactPhoneCommand : JsonCommandBase
{
    public Optional<string> Number { get; init; }
    public Optional<string> Extension { get; init; }
    public Optional<string> Label { get; init; }
    public Optional<string> Type { get; init; }
    /// <summary>
    /// The JSON names here are Number, Extension, Label and Type, not the Number-prefixed names
    /// read back in ContactPhoneJson. No field set is passed, unlike in the related-contact
    /// command.
    /// </summary>
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
        .AddCustom(Number, @"Number")
        .AddCustom(Extension, @"Extension")
        .AddCustom(Label, @"Label")
        .AddCustom(Type, @"Type");
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(@"ContactPhoneCommand");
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
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(@"Number = ");
        builder.Append(Number);
        builder.Append(@", Extension = ");
        builder.Append(Extension);
        builder.Append(@", Label = ");
        builder.Append(Label);
        builder.Append(@", Type = ");
        builder.Append(Type);
        return true;
    }
}
