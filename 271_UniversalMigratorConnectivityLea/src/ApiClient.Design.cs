/*
 * Gives each of the client's sixteen endpoint objects its own read-only property, which the
 * constructor in the other part of this partial class sets.
 */
namespace UniversalMigrator.Connectivity.LeadDocket;

public partial class ApiClient
	{
	public ContactEndpoint Contact { get; }
	public ContactCustomFieldDefinitionEndpoint ContactCustomFieldDefinition { get; }
	public ExpenseEndpoint Expense { get; }
	public FileEndpoint File { get; }
	public LeadFormDefinitionEndpoint LeadFormDefinition { get; }
	public LeadRoleEndpoint LeadRole { get; }
	public LeadSourceEndpoint LeadSource { get; }
	public MarketingSourceEndpoint MarketingSource { get; }
	public MatterCustomFieldDefinitionEndpoint MatterCustomFieldDefinition { get; }
	public MatterStage1Endpoint MatterStage1 { get; }
	public OfficeEndpoint Office { get; }
	public PracticeAreaEndpoint PracticeArea { get; }
	public ReferralSourceEndpoint ReferralSource { get; }
	public TagEndpoint Tag { get; }
	public UserEndpoint User { get; }
	public LeadEndpoint Lead { get; }
	}
