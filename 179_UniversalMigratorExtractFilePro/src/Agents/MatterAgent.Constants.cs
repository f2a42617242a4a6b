using System.Collections.Immutable;

namespace UniversalMigrator.Extract.FilePro.Agents;

partial class MatterAgent
{
}
