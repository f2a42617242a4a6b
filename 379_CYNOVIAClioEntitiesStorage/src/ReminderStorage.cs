/*
 * Copies a reminder JSON item into storage, keeping the duration, next delivery time and state,
 * and reducing the nested notification method to its id.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class ReminderStorage : StorageBase<long, ReminderJson>
{
    public long Duration { get; set; }
    public DateTimeOffset? Next_Delivery_At { get; set; }
    public ReminderState State { get; set; }
    public long? Notification_Method_Id { get; set; }
    public PolymorphicObjectType? Subject_Type { get; set; }
    public override void From ( ReminderJson Item )
    {
        base.From ( Item );
        Duration = Item.Duration;
        Next_Delivery_At = Item.Next_Delivery_At;
        State = Item.State;
        Notification_Method_Id = Item.Notification_Method?.Id;
        // Only the subject's type is kept, not its id, and a missing subject gives null.
        Subject_Type = Item.Subject?.Type;
    }
}
