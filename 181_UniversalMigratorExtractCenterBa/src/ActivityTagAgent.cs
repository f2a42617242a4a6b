/*
 * Turns each cached activity category record into at most one activity tag packet. GetItemsAsync
 * hands the cache itself to the base agent as the item stream. ConvertItemAsync then reads each
 * record through the resolved definition's field map and builds a frame that holds the mapped
 * values and the serialized source record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class ActivityTagAgent : DefinitionAgentBase<Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }

    public required ActivityCategoryCache Cache { protected get; init; }

    public required ResolvedActivityCategoryDefinitionCache Definition { protected get; init; }

    protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
    {
        // A record without an id throws here. This check runs before the field map is tested, so
        // it fails even when no map is resolved.
        var Id = Input.Id ?? throw new InvalidOperationException();
        var Fields = Definition.Value?.Fields;

        // Without a resolved field map no value can be read, so the record yields nothing.
        if (Fields != null)
        {
            var Status = GetPacketStatus(Input, Fields.ActiveStatus);
            var Subject = Input.TryGetString(Fields.Name).Coalesce();
            var Description = Input.TryGetString(Fields.Description).Coalesce();
            var Rate = Input.TryGetDecimal(Fields.Rate);
            var TypeText = Input.TryGetString(Fields.Type);

            var ExpenseType = Input.TryGetString(Fields.ExpenseType).Coalesce();

            var ExpenseActivityType = GetExpenseActivityPacketType(Input, Definition);

            var ReferenceCode = Input.TryGetString(Fields.ReferenceCode).Coalesce();
            var CreatedBy = Input.TryGetString(Fields.Created_By).Coalesce();
            var CreatedAt = Input.TryGetDateTimeOffset(Fields.Created_At);
            var UpdatedAt = Input.TryGetDateTimeOffset(Fields.Updated_At);

            // The values above are read for every record, but a packet is made only when activity
            // tags are included.
            if (Include_ActivityTag.IsEnabled())
            {
                var Frame = new Frame<ActivityTagPacket>();
                Frame.Original.Status = Status;
                Frame.Original.Id = Id;
                Frame.Original.ReferenceCode = ReferenceCode;
                Frame.Original.Subject = Subject;
                Frame.Original.Description = Description;
                Frame.Original.Created.At = CreatedAt;
                // The creator text from the record is turned into a user reference, and only the
                // timestamp is kept for the update.
                Frame.Original.Created.By = PolymorphicIds.FromUser(CreatedBy);
                Frame.Original.Updated.At = UpdatedAt;
                Frame.Source.Content = Serialize(Input);
                Frame.Source.View_Url = GetViewUrl(Input);

                yield return Frame.Create();
            }
        }
    }
}
