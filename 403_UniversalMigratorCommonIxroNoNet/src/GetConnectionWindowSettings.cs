/*
 * Carries connection-window settings as an immutable record: API client, cabinet, matter source,
 * attribute resolver factory, profile attribute definitions, client, matter and category
 * selections, and two exclude-missing flags.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject;

public record GetConnectionWindowSettings : DisplayRecord
{
    public ApiClient? ApiClient { get; init; }

    public CabinetJson? Cabinet { get; init; }

    public MatterSource? MatterSource { get; init; }

    public AttributeOptionResolverFactory? AttributeResolverFactory { get; init; }

    /// <summary>
    /// The lists start empty, so a new record needs no list supplied.
    /// </summary>
    public ImmutableList<AttributeDefinitionJson> ProfileAttributes { get; init; } = [];

    public ImmutableList<AttributeDefinitionJson> ProfileAttributes_Client_Selected { get; init; } = [];

    public ImmutableList<AttributeDefinitionJson> ProfileAttributes_Matter_Selected { get; init; } = [];

    /// <summary>
    /// Category takes one optional definition, while client and matter take lists.
    /// </summary>
    public AttributeDefinitionJson? ProfileAttributes_Category_Selected { get; init; }

    public bool ProfileAttributes_Client_ExcludeMissing { get; init; }

    public bool ProfileAttributes_Matter_ExcludeMissing { get; init; }
}
