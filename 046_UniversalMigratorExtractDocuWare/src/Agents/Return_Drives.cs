/*
 * A record with no members of its own, derived from ActivateEngineOption.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.DocuWare.Agents;

public record Return_Drives
    : ActivateEngineOption;
