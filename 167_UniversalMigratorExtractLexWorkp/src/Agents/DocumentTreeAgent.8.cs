using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
}
