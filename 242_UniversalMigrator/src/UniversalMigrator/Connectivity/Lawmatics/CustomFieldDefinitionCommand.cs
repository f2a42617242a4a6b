/*
 * Builds the request content that defines a custom field: name, field type, visibility, types and
 * list options. Each is an Optional value, appended after the base command content.
 */
using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;
using UniversalMigrator.Common.Json.ContentBuilders;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record CustomFieldDefinitionCommand : Command
    {
    public Optional<string> Name { get; init; }
    public Optional<CustomFieldDefinitionJsonFieldType> Field_Type { get; init; }
    public Optional<CustomFieldDefinitionJsonVisibility> Visibility { get; init; }
    public Optional<JsonType> Type { get; init; }
    public Optional<JsonType> Lookup_Type { get; init; }
    public Optional<ImmutableList<string>> List_Options { get; init; }

    /// <summary>
    /// Sets each property to Empty&lt;T&gt;(); an object initializer can then replace only the
    /// values a request needs.
    /// </summary>
    public CustomFieldDefinitionCommand()
        {
        Name = Empty<string>();
        Field_Type = Empty<CustomFieldDefinitionJsonFieldType>();
        Visibility = Empty<CustomFieldDefinitionJsonVisibility>();
        Type = Empty<JsonType>();
        Lookup_Type = Empty<JsonType>();
        List_Options = Empty<ImmutableList<string>>();
        }

    /// <summary>
    /// Fields are added in declaration order after the base content. Type and Lookup_Type share
    /// JsonType but are passed separately.
    /// </summary>
    protected override ExpandoObject? GetNextContent() => base.GetNextContent()
        .AddCustom(Name)
        .AddCustom(Field_Type)
        .AddCustom(Visibility)
        .AddCustom(Type)
        .AddCustom(Lookup_Type)
        .AddCustom(List_Options);
    };
