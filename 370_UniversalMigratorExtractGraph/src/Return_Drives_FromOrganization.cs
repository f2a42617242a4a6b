/*
 * Option record that inherits everything from ActivateEngineOption and declares nothing else.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Drives_FromOrganization : ActivateEngineOption
{ }
