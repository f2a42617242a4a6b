using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public interface IConversation_Id
{
  long? Conversation_Id { get; }
}
