using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public enum DocumentAutomationExportFormat
{
  Unknown = 0,
  Original = 1,
  PDF = 2,
}
