/*
 * Reads object instances for a definition from the remote API and classifies them, as a base for
 * extraction agents. GetPacketStatus flags inactive instances as deleted, and
 * GetExpenseActivityPacketType maps an instance's expense type to a charge or soft-cost kind.
 * ExtractItemsAsync builds the field list from own fields, postal-address subfields and included
 * lookup references, sorts it, then streams the instances.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal abstract class DefinitionAgentBase<TOptions> : Agent<ObjectInstanceJson, TOptions> where TOptions : class
{
    protected PacketStatus GetPacketStatus(ObjectInstanceJson Input,FieldDefinitionJson ActiveStatus)
    {
        // Only a false result marks the packet Deleted; every other result leaves it Unknown.
        return Input.TryGetIsActive(ActiveStatus) == false ? PacketStatus.Deleted : PacketStatus.Unknown;
    }

    protected static ExpenseActivityPacketKind? GetExpenseActivityPacketType(ObjectInstanceJson Input, ResolvedActivityCategoryDefinitionCache Definition)
    {
        ExpenseActivityPacketKind? PacketType = null;

        // The result stays null when the field set or input is missing, or when the expense type
        // matches neither option.
        if (Definition.Value?.Fields is ResolvedActivityCategoryFieldSet Fields && Input != null)
        {
            string ExpenseType = (Input.TryGetString(Fields.ExpenseType)).Coalesce();

            if (Fields.ExpenseType_HardCost.IsValue(ExpenseType))
                PacketType = ExpenseActivityPacketKind.Charge;
            else if (Fields.ExpenseType_SoftCost.IsValue(ExpenseType))
                PacketType = ExpenseActivityPacketKind.SoftCost;
        }

        return PacketType;
    }

    protected async IAsyncEnumerable<ObjectInstanceJson> ExtractItemsAsync(ResolvedObjectDefinition Definition, ImmutableDictionary<string, FieldDefinitionJson>? DefinitionFields, ResolvedPostalAddressDefinitionCache PostalAddressDefinition = null, FieldDefinitionJson[] Include = null, [EnumeratorCancellation] CancellationToken Token = default)
    {
        List<FieldDefinitionJson> Fields = new();
        List<FieldDefinitionJson> DefaultFields;

        // A null definition ends the sequence with no items and no query.
        if(Definition == null)
            yield break;

        DefaultFields = (DefinitionFields?.Values).EmptyIfNull().ToList();

        Fields.Add(DefaultFields);

        // Each postal-address field is paired with every address subfield, and each copy gets a
        // child Id built from both, so two address fields and three subfields give six entries.
        var SubFields = (DefinitionFields?.Values).EmptyIfNull().Where(x => x.DataType == FieldDefinitionDataType.PostalAddress).SelectMany(x => (PostalAddressDefinition?.Fields?.Values).EmptyIfNull(), (x,y) => new {x,y}).Select(x => new { x, SubField = x.y with { Id = FieldDefinitions.ChildFieldId(x.x, x.y) } }).Select(x => x.SubField).ToList();

        Fields.Add(SubFields);

        // An Include entry is added only beside a lookup field whose target definition Id matches
        // its own; null entries are skipped.
        var References = DefaultFields .SelectMany(x => Include.EmptyIfNull().WhereIsNotNull(), (x, y) => new { x, y }).Where(x => x.x.DataType_IsLookup_ObjectDefinitionId == x.y.ObjectDefinitionId).Select(x => new { x, SubField = x.y with { Id = FieldDefinitions.ChildFieldId(x.x, x.y) } }).Select(x => x.SubField).ToList();

        Fields.Add(References);

        Fields = Fields.OrderBy(x => x.Id).ToList();

        // Without an ApiClient as default client, the sequence ends empty.
        if (ApiClients.DefaultClient is ApiClient Client)
        {
            ConcurrentPageWalker<string, ObjectInstanceJson> Objects = (await Client.ObjectInstances.GetQueryAsync(Definition.Id, Fields, Token).DefaultAwait()) with
            {
                Threads = AgentConcurrency.WebRequests
            };

            await foreach (ObjectInstanceJson Item in Objects.AsItems(Token).DefaultAwait())
                yield return Item;
        }
    }
}
