/*
 * Option record with no body of its own beyond ActivateEngineOption.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Users_FromOrganization : ActivateEngineOption
{ }
