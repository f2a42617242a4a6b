/*
 * Appends a Name to the contact command's content, so its requests also carry the inherited custom
 * fields and contact type id.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;
using UniversalMigrator.Common.Json.ContentBuilders;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record CustomContactTypeCommand : ContactCommand
    {
    public Optional<string> Name { get; init; } = new();

    protected override ExpandoObject? GetNextContent() => base.GetNextContent()
        .AddCustom(Name);
    };
