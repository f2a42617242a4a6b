/*
 * Matter record that adds no members of its own to MatterJsonBase.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record class
MatterJson
:MatterJsonBase
{
}
