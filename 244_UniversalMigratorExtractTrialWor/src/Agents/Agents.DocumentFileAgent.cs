/*
 * Declares one document file agent per legacy document table, each an empty subclass that binds
 * DocumentFileAgent__Base to that table's row type. None of them adds members, so conversion and
 * item loading come entirely from the base, and the agents differ only in the row type they pass.
 * Changing how document files are extracted for one table means overriding members in its class
 * here, since the base serves all of them.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.TrialWorks.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

/// <summary>
/// Each line pairs an agent name with the Documents_ row type of the same suffix.
/// </summary>
class DocumentFileAgent_Ancillary : DocumentFileAgent__Base<Documents_Ancillary> { }
class DocumentFileAgent_Appeals : DocumentFileAgent__Base<Documents_Appeals> { }
class DocumentFileAgent_ContactDocuments : DocumentFileAgent__Base<Documents_ContactDocuments> { }
class DocumentFileAgent_Correspondence : DocumentFileAgent__Base<Documents_Correspondence> { }
class DocumentFileAgent_Damages : DocumentFileAgent__Base<Documents_Damages> { }
class DocumentFileAgent_DemandSubTable : DocumentFileAgent__Base<Documents_DemandSubTable> { }
class DocumentFileAgent_Depo : DocumentFileAgent__Base<Documents_Depo> { }
class DocumentFileAgent_Discovery : DocumentFileAgent__Base<Documents_Discovery> { }
class DocumentFileAgent_DiscTable : DocumentFileAgent__Base<Documents_DiscTable> { }
class DocumentFileAgent_Expense : DocumentFileAgent__Base<Documents_Expense> { }
class DocumentFileAgent_Hearings : DocumentFileAgent__Base<Documents_Hearings> { }
class DocumentFileAgent_Insurance : DocumentFileAgent__Base<Documents_Insurance> { }
class DocumentFileAgent_Intake : DocumentFileAgent__Base<Documents_Intake> { }
class DocumentFileAgent_Liens : DocumentFileAgent__Base<Documents_Liens> { }
class DocumentFileAgent_Mail : DocumentFileAgent__Base<Documents_Mail> { }
class DocumentFileAgent_Medical : DocumentFileAgent__Base<Documents_Medical> { }
class DocumentFileAgent_Memo : DocumentFileAgent__Base<Documents_Memo> { }
class DocumentFileAgent_Pleadings : DocumentFileAgent__Base<Documents_Pleadings> { }
class DocumentFileAgent_Research : DocumentFileAgent__Base<Documents_Research> { }
class DocumentFileAgent_Subpoena : DocumentFileAgent__Base<Documents_Subpoena> { }
class DocumentFileAgent_TrialMaterial : DocumentFileAgent__Base<Documents_TrialMaterial> { }
/// <summary>
/// Last of the twenty-two agents; like the rest, it adds nothing to the base.
/// </summary>
class DocumentFileAgent_WitnessInterview : DocumentFileAgent__Base<Documents_WitnessInterview> { }
