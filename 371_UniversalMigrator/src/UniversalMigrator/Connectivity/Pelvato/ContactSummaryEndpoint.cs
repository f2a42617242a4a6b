/*
 * Configures a paged contact summary query with its operation name and item fragment, and a header
 * that wraps the shared body content.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public class ContactSummaryEndpoint : PageQueryEndpoint<ContactSummaryJson>
{
    protected override string QueryOperation() => Strings.ContactSummaryOperation();

    protected override string QueryHeader() => Strings.ContactSummaryHeaderStart() + BodyContent() + Strings.ContactSummaryHeaderEnd();

    protected override string ItemFragment() => Strings.ContactSummaryItemFragment();
}
