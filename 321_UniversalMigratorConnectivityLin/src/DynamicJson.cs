/*
 * Holds the shared JSON model for the contact API: a paging request, a base record for typed JSON
 * nodes, a two-way map between record types and type-name strings, and a response of result ids
 * plus referenced objects. DynamicJson reads each node's "$type" and "entityUrn"; subclasses
 * supply children so GetDescendants can walk nested nodes. DynamicListResponse hands its ids and
 * reference dictionary to DynamicListResponses.GetResults to resolve results.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

public record GetPageRequest : DisplayRecord
{
    /// <summary>
    /// Term defaults to empty rather than null, so it can be placed in a URL without a null check.
    /// </summary>
    public string Term { get; init; } = string.Empty;
    /// <summary>
    /// Leaving Skip or Take null lets GetPageAsync apply its defaults of 0 and
    /// ApiLimits.MaxResults.
    /// </summary>
    public long? Skip { get; init; }
    public long? Take { get; init; }
}

public record DynamicJson : JsonRecord, IHasId<string>
{
    public const string DynamicJsonTypeNode = "$type";
    public const string DynamicJsonIdNode = "entityUrn";

    [JsonPropertyName(DynamicJsonTypeNode)]
    public string DynamicJsonType { get; init; }

    /// <value>
    /// `urn:li:fs_profile`, `urn:li:fs_profile:<public_id>`, `urn:li:fs_normalized_profile:<hex>`, `urn:li:fs_normalized_profile:<hex>`
    /// `urn:li:fs_miniProfile:<hex>` `<public_id>`
    /// </value>
    [JsonPropertyName(DynamicJsonIdNode)]
    public string DynamicJsonId { get; init; } = string.Empty;

    /// <summary>
    /// Exposes entityUrn as the IHasId identity only through the interface, leaving DynamicJsonId
    /// as the public name.
    /// </summary>
    string IHasId<string>.Id => DynamicJsonId;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Id.Add(DynamicJsonId)
                   .Type.Add(DynamicJsonType);
    }

    /// <summary>
    /// The base record has no children; subclasses that nest other nodes override this so
    /// descendant walks reach them.
    /// </summary>
    public virtual IEnumerable<DynamicJson> GetChildren()
    {
        yield break;
    }

    /// <summary>
    /// Walks depth-first in pre-order: each child is yielded before its own descendants, and those
    /// come before the next sibling.
    /// </summary>
    public IEnumerable<DynamicJson> GetDescendants()
    {
        foreach (var Child in GetChildren())
        {
            yield return Child;
            foreach (var Grandchild in Child.GetDescendants())
            {
                yield return Grandchild;
            }
        }
    }
}

public static class DynamicJsonTypeMap
{
    /// <summary>
    /// Maps a record type to its "$type" string; the same pairs appear in NameToType, so adding a
    /// type means editing both lists. A repeated key makes ToImmutableDictionary throw when the
    /// class is first used.
    /// </summary>
    public static ImmutableDictionary<Type, string> TypeToName { get; }
        = new (Type Type, string TypeId)[]
          {
              (typeof(ConnectionJson), "com.linkedin.voyager.dash.search.Connection"),
              (typeof(ContactJson), "com.linkedin.voyager.identity.shared.MiniProfile"),
              (typeof(DateJson), "com.linkedin.voyager.common.Date"),
              (typeof(EmailAddressJson), "com.linkedin.voyager.dash.identity.profile.EmailAddress"),
              (typeof(InstantMessengerJson), "com.linkedin.voyager.identity.profile.InstantMessenger"),
              (typeof(PhoneNumberContainerJson), "voyager.identity.PhoneNumberContainer"),
              (typeof(PhoneNumberJson), "voyager.identity.PhoneNumber"),
              (typeof(WebsiteJson), "voyager.identity.Website"),
              (typeof(TetrisCardJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCard"),
              (typeof(TetrisCardComponentJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCardComponent"),
              (typeof(TetrisCardFixedListComponentJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCardFixedListComponent"),
              (typeof(TetrisCardEntityComponentJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCardEntityComponent"),
              (typeof(TetrisCardTextComponentJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCardTextComponent"),
              (typeof(TextViewModelJson), "com.linkedin.voyager.common.TextViewModel"),
              (typeof(ImageViewModelJson), "com.linkedin.voyager.common.ImageViewModel"),
          }.ToImmutableDictionary(x => x.Type, x => x.TypeId);

    /// <summary>
    /// Reverse lookup from a "$type" string to a record type, compared case-insensitively so
    /// "voyager.identity.website" still finds WebsiteJson.
    /// </summary>
    public static ImmutableDictionary<string, Type> NameToType { get; }
        = new (Type Type, string TypeId)[]
          {
              (typeof(ConnectionJson), "com.linkedin.voyager.dash.search.Connection"),
              (typeof(ContactJson), "com.linkedin.voyager.identity.shared.MiniProfile"),
              (typeof(DateJson), "com.linkedin.voyager.common.Date"),
              (typeof(EmailAddressJson), "com.linkedin.voyager.dash.identity.profile.EmailAddress"),
              (typeof(InstantMessengerJson), "com.linkedin.voyager.identity.profile.InstantMessenger"),
              (typeof(PhoneNumberContainerJson), "voyager.identity.PhoneNumberContainer"),
              (typeof(PhoneNumberJson), "voyager.identity.PhoneNumber"),
              (typeof(WebsiteJson), "voyager.identity.Website"),
              (typeof(TetrisCardJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCard"),
              (typeof(TetrisCardComponentJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCardComponent"),
              (typeof(TetrisCardFixedListComponentJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCardFixedListComponent"),
              (typeof(TetrisCardEntityComponentJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCardEntityComponent"),
              (typeof(TetrisCardTextComponentJson), "com.linkedin.voyager.identity.profile.tetris.TetrisCardTextComponent"),
              (typeof(TextViewModelJson), "com.linkedin.voyager.common.TextViewModel"),
              (typeof(ImageViewModelJson), "com.linkedin.voyager.common.ImageViewModel"),
          }.ToImmutableDictionary(x => x.TypeId, x => x.Type, StringComparer.InvariantCultureIgnoreCase);
}

public record DynamicListResponse : DisplayRecord, IDynamicListResponse
{
    /// <summary>
    /// Results holds string ids and may be null; References holds the objects those ids resolve to,
    /// keyed by string.
    /// </summary>
    public ImmutableArray<string>? Results { get; init; }
    public ImmutableDictionary<string, DynamicJson> References { get; init; }

    public IEnumerable<DynamicJson> GetResults()
    {
        return DynamicListResponses.GetResults(Results, References);
    }

    public IEnumerable<DynamicJson> GetIncludes()
    {
        // The null-conditional access turns a missing References dictionary into null, and
        // EmptyIfNull receives it instead of a call on null throwing.
        return (References?.Values).EmptyIfNull();
    }
}
