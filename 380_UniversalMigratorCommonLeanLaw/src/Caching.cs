using UniversalMigrator.Common.LeanLaw.Agents;
using UniversalMigrator.Connectivity.LeanLaw;

namespace UniversalMigrator.Common.LeanLaw;

public class ContactSummaryApiQuery : ApiQuery<ContactSummaryJson>;

/// <summary>
/// The contact summaries by id, whose full records the contact query reads one by one.
/// </summary>
public class ContactSummaryApiCache() : AsyncDictionary<string, ContactSummaryJson>.FromQuery<ContactSummaryApiQuery>();

public class MatterSummaryApiQuery : ApiQuery<MatterSummaryJson>;

/// <summary>
/// The matter summaries by id, whose full records the matter query reads one by one.
/// </summary>
public class MatterSummaryApiCache() : AsyncDictionary<string, MatterSummaryJson>.FromQuery<MatterSummaryApiQuery>();

public class ExpenseActivityApiQuery : ApiQuery<ExpenseActivityJson>;

public class FeeActivityApiQuery : ApiQuery<FeeActivityJson>;

public class FeeActivityTemplateApiQuery : ApiQuery<FeeActivityTemplateJson>;

public class InvoiceApiQuery : ApiQuery<InvoiceJson>;

public class PracticeAreaApiQuery : ApiQuery<PracticeAreaJson>;

public class TextSnippetApiQuery : ApiQuery<TextSnippetJson>;

public class TimeActivityApiQuery : ApiQuery<TimeActivityJson>;

public class UserApiQuery : ApiQuery<UserJson>;
