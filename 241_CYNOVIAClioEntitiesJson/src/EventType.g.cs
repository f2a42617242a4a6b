using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum EventType
{
  Unknown = 0,
  Deleted = 1,
  Purged = 2,
  Created = 3,
  Updated = 4,
  Granted = 5,
  Revoked = 6,
}
