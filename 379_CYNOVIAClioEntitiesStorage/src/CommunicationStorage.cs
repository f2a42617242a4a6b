using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a communication (email or phone call); the user and matter are kept as ids, and the
/// senders, receivers, documents and time entries stay in the JSON.
/// </summary>
public class CommunicationStorage : StorageBase<long, CommunicationJson>, IMatter_Id, IUser_Id
{
    public string? Subject { get; set; }
    public string? Body { get; set; }
    public CommunicationType Type { get; set; }
    public DateTimeOffset? Date { get; set; }
    public DateTimeOffset? Received_At { get; set; }
    public long? User_Id { get; set; }
    public long? Matter_Id { get; set; }
    public override void From ( CommunicationJson Item )
    {
        base.From ( Item );
        Subject = Item.Subject;
        Body = Item.Body;
        Type = Item.Type;
        Date = Item.Date;
        Received_At = Item.Received_At;
        User_Id = Item.User?.Id;
        Matter_Id = Item.Matter?.Id;
    }
}
