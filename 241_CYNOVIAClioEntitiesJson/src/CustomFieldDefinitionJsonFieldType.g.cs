using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum CustomFieldDefinitionJsonFieldType
{
  Unknown = 0,
  Checkbox = 1,
  Contact = 2,
  Currency = 3,
  Date = 4,
  Time = 5,
  Email = 6,
  Matter = 7,
  Numeric = 8,
  Picklist = 9,
  Text_Area = 10,
  Text_Line = 11,
  Url = 12,
}
