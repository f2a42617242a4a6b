/*
 * Builds the request content for a contact command by appending custom field and contact type
 * values to the base command's content.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;
using UniversalMigrator.Common.Json.ContentBuilders;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record ContactCommand : Command
    {
    public Optional<ImmutableList<CustomFieldSubCommand>> Custom_Fields { get; init; } = new();
    public Optional<string> Custom_Contact_Type_Id { get; init; } = new();

    /// <summary>
    /// The base content is built first, then Custom_Fields and then Custom_Contact_Type_Id are
    /// added to it.
    /// </summary>
    protected override ExpandoObject? GetNextContent() => base.GetNextContent()
        .AddCustom(Custom_Fields)
        .AddCustom(Custom_Contact_Type_Id);
    };
