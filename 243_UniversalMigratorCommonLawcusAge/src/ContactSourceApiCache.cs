/*
 * Exposes the contact sources listed in the cached user data as an async sequence.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;

public class ContactSourceApiCache :
	AsyncQuery<ContactSourceJson>
{
	public required UserDataApiCache Cache
		{ protected get; init; }

	
	/// <summary>
	/// Missing user data or a null list both yield an empty sequence.
	/// </summary>
	protected override IAsyncEnumerable<ContactSourceJson> GetValuesAsync(CancellationToken Token) =>
		(Cache.Value?.Contact_Sources).EmptyIfNull().ToAsyncEnumerable();
}
