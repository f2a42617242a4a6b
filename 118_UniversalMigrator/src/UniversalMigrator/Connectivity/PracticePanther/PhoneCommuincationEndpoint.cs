/*
 * Reads PhoneCommunicationJson records from the phone_communications path, one by id or all as a
 * list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class PhoneCommuincationEndpoint()
	: JsonEndpoint<PhoneCommunicationJson>
{
	protected override string GetFragment() => "phone_communications";
}
