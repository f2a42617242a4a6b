/*
 * Query type for contact records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class ContactApiQuery : 
	ApiQuery<ContactJson>
{
}
