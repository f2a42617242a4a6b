namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Reads email communications from "email_communications" by Id or as a list.
/// </summary>
public class EmailCommunicationEndpoint()
	: JsonEndpoint<EmailCommunicationJson>
{
	protected override string GetFragment() => "email_communications";
}
