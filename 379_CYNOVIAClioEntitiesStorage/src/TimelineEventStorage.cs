/*
 * Flattens a timeline event JSON item into storage. The event, actor and subject types arrive as
 * text and are parsed into enums. The matter, actor, subject and secondary subject are each
 * reduced to an id.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class TimelineEventStorage : StorageBase<long, TimelineEventJson>
{
    public TimelineEventJsonEventType Event_Type { get; set; }
    public long? Matter_Id { get; set; }
    public long? Actor_Id { get; set; }
    public PolymorphicObjectType? Actor_Type { get; set; }
    public long? Subject_Id { get; set; }
    public PolymorphicObjectType? Subject_Type { get; set; }
    public long? Secondary_Subject_Id { get; set; }
    public PolymorphicObjectType? Secondary_Subject_Type { get; set; }
    public override void From ( TimelineEventJson Item )
    {
        base.From ( Item );
        // The types arrive as text; text naming no member leaves the default or null.
        Event_Type = Enum.TryParse ( Item.Event_Type, true, out TimelineEventJsonEventType EventType ) ? EventType : default;
        // A missing actor yields null text, so TryParse returns false and Actor_Type ends up null
        // alongside a null Actor_Id.
        Actor_Type = Enum.TryParse ( Item.Actor?.Type, true, out PolymorphicObjectType ActorType ) ? ActorType : null;
        Subject_Type = Enum.TryParse ( Item.Subject?.Type, true, out PolymorphicObjectType SubjectType ) ? SubjectType : null;
        Secondary_Subject_Type = Enum.TryParse ( Item.Secondary_Subject?.Type, true, out PolymorphicObjectType SecondaryType ) ? SecondaryType : null;
        Matter_Id = Item.Matter?.Id;
        Actor_Id = Item.Actor?.Id;
        Subject_Id = Item.Subject?.Id;
        Secondary_Subject_Id = Item.Secondary_Subject?.Id;
    }
}
