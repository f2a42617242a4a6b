using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Common.CasePeer.Agents;

// Queries the agents of this part read and the common part does not hold; each lists every item of
// its type, like the common part's queries.

public class CasePhotoApiQuery : ApiQuery<string, CasePhotoJson>;

public class CaseTaskApiQuery : ApiQuery<string, CaseTaskJson>;

public class CaseWorkerApiQuery : ApiQuery<string, CaseWorkerJson>;
