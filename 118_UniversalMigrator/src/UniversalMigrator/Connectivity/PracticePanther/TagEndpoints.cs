/*
 * Shares the tags path across three typed tag endpoints. Reading one tag uses tags plus an id.
 * Listing goes to each subclass's suffix, such as tags/matter for MatterTagJson.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public abstract class TagEndpoint<TJson>
	: JsonEndpoint<TJson>
	where TJson: TagJson
{
	protected override string GetFragment() => "tags";
}


public class AccountTagEndpoint()
	: TagEndpoint<AccountTagJson>
{
	protected override string ListFragment() => "tags/account";
}

public class MatterTagEndpoint()
	: TagEndpoint<MatterTagJson>
{
	protected override string ListFragment() => "tags/matter";
}

public class ActivityTagEndpoint()
	: TagEndpoint<ActivityTagJson>
{
	protected override string ListFragment() => "tags/activity";
}
