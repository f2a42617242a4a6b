using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CommunicationType
{
  Unknown = 0,
  PhoneCommunication = 1,
  EmailCommunication = 2,
}
