/*
 * Turns a fixed list of default custom-field definitions into custom-field definition packets.
 * Each default is emitted only when one of the five include settings accepts its parent packet
 * type. When the custom-field cache has an entry for the same table and field, that entry's kind
 * and subject replace the defaults. Each accepted default yields exactly one frame.
 */
using System.Threading;
using UniversalMigrator.Materializer;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;
using MR = UniversalMigrator.Resources.UniversalMigratorResources;


namespace UniversalMigrator.Extract.BillQuick.Agents;

/// <summary>
/// The include settings and the cache are required init-only dependencies, and each is read once
/// per item in ConvertItemAsync.
/// </summary>
internal class CustomFieldStaticDataAgent : Agent<CustomFieldDefinitionDefault, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required UniversalMigrator.Agents.Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required UniversalMigrator.Agents.Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }
    public required UniversalMigrator.Agents.Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { protected get; init; }
    public required UniversalMigrator.Agents.Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { protected get; init; }
    public required CustomFieldDefinitionCache_ByTableByField CustomFields { protected get; init; }


    /// <summary>
    /// Yields at most one value per input. Defaults whose parent type no include setting accepts
    /// produce an empty sequence.
    /// </summary>
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(CustomFieldDefinitionDefault Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        // The id and the parent type come only from the default's table and field, so a cache
        // match never changes them.
        var Id = GetCustomFieldDefinitionId(Input.Table, Input.Field);
        var Type = GetPacketType(Input.Table);
        if (Include_ContactCustomFieldDefinition.Includes_Parent(Type) ||
            Include_MatterCustomFieldDefinition.Includes_Parent(Type) ||
            Include_UserCustomFieldDefinition.Includes_Parent(Type) ||
            Include_TimeActivityCustomFieldDefinition.Includes_Parent(Type) ||
            Include_ExpenseActivityCustomFieldDefinition.Includes_Parent(Type))
        {
            var Kind = GetCustomFieldKind(Input.Type);
            var Subject = Input.Subject;

            // The cache lookup uses the (Table, Field) pair, and only the first match is used. For
            // example, a default of one type whose table and field appear in the cache takes the
            // cached type's kind and the cached subject.
            if (CustomFields.ByIds.TryGetValue((Input.Table, Input.Field)).FirstOrDefault() is { } ExactMatch)
            {
                Kind = GetCustomFieldKind(ExactMatch.Type);
                Subject = ExactMatch.Subject;
            }

            var Entry = new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = Kind,
                    Subject = Subject,
                    Parent = { Type = Type },
                },
            };
            // Whatever CreateIfValid returns for the built frame is yielded as it is.
            var Result = Entry.CreateIfValid();
            yield return Result;
        }
    }

    /// <summary>
    /// The source is the static CustomFieldDefinitionDefaults.All collection, so the cancellation
    /// token is not consulted here.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinitionDefault> GetItemsAsync(CancellationToken Token)
    {
        var Result = CustomFieldDefinitionDefaults.All.ToAsyncEnumerable();
        return Result;
    }
}
