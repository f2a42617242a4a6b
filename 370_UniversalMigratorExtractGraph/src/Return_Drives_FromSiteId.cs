/*
 * Member-less record; only its type sets it apart from other ActivateEngineOption records.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Drives_FromSiteId : ActivateEngineOption
{ }
