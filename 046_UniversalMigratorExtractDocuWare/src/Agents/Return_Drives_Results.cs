/*
 * Cabinet listing result whose Success stays null when the listing call failed.
 */
using System.Collections.Immutable;

using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare.Agents;

public record Return_Drives_Results : ReturnResult<ImmutableArray<CabinetSummaryJson>?>;
