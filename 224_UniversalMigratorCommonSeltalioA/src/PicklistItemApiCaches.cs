/*
 * Defines one cache class per picklist, and each passes a table and picklist pair from
 * EndpointTables and EndpointTablePicklists to the PicklistItemApiCache base constructor. Classes
 * that expose named items override InitializeAsync, await the base initialization, then look up
 * fixed item ids from EndpointTablePicklistItems in ById. They store the results in nullable
 * properties with private setters. The other classes add nothing beyond their constructor. The
 * named-item properties are assigned only when InitializeAsync runs.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

/// <summary>
/// Exposes the three Task priority items as properties, so callers need not look them up by id in
/// ById themselves.
/// </summary>
public class TaskPriorityPicklistCache : PicklistItemApiCache
{
	public PicklistItemJson? Item_Low { get; private set; }

	public PicklistItemJson? Item_Normal { get; private set; }

	public PicklistItemJson? Item_High { get; private set; }

	public TaskPriorityPicklistCache() : base(EndpointTables.Task, EndpointTablePicklists.Task_Priority)
	{
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		// ById is read only after the awaited base initialization has finished. Each property is
		// nullable, so callers must allow for a missing item.
		Item_Low = ById.TryGetValue(EndpointTablePicklistItems.Task_Priority_Low);
		Item_Normal = ById.TryGetValue(EndpointTablePicklistItems.Task_Priority_Normal);
		Item_High = ById.TryGetValue(EndpointTablePicklistItems.Task_Priority_High);

	}
}

/// <summary>
/// Has no named items and adds nothing beyond binding the Transaction table and its Account
/// picklist.
/// </summary>
public class TransactionAccountPicklistCache : PicklistItemApiCache
{
	public TransactionAccountPicklistCache() : base(EndpointTables.Transaction, EndpointTablePicklists.Transaction_Account)
	{
	}
}

public class TaskStatusPicklistCache : PicklistItemApiCache
{
	public PicklistItemJson? Item_Incomplete { get; private set; }

	public PicklistItemJson? Item_InProgress { get; private set; }

	public PicklistItemJson? Item_Complete { get; private set; }

	public TaskStatusPicklistCache() : base(EndpointTables.Task, EndpointTablePicklists.Task_Status)
	{
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		Item_Incomplete = ById.TryGetValue(EndpointTablePicklistItems.Task_Status_Incomplete);
		Item_InProgress = ById.TryGetValue(EndpointTablePicklistItems.Task_Status_InProgress);
		Item_Complete = ById.TryGetValue(EndpointTablePicklistItems.Task_Status_Complete);

	}
}

/// <summary>
/// Type1 and Type2 share the Task table but bind different picklists, so each gets its own cache
/// class.
/// </summary>
public class TaskType1PicklistCache : PicklistItemApiCache
{
	public TaskType1PicklistCache() : base(EndpointTables.Task, EndpointTablePicklists.Task_Type1)
	{
	}
}

public class TaskType2PicklistCache : PicklistItemApiCache
{
	public TaskType2PicklistCache() : base(EndpointTables.Task, EndpointTablePicklists.Task_Type2)
	{
	}
}

public class TimeActivityStatusPicklistCache : PicklistItemApiCache
{
	public PicklistItemJson? Item_Paid { get; private set; }

	public PicklistItemJson? Item_Unpaid { get; private set; }

	/// <summary>
	/// Binds the deprecated time-activity table and its status picklist rather than a current
	/// table.
	/// </summary>
	public TimeActivityStatusPicklistCache() : base(EndpointTables.DeprecatedTimeActivity, EndpointTablePicklists.DeprecatedTimeActivity_Status)
	{
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		Item_Paid = ById.TryGetValue(EndpointTablePicklistItems.DeprecatedTimeActivity_Status_Paid);
		Item_Unpaid = ById.TryGetValue(EndpointTablePicklistItems.DeprecatedTimeActivity_Status_Unpaid);

	}
}

public class UserLanguageLocalePicklistCache : PicklistItemApiCache
{
	/// <summary>
	/// UserLocalePicklistCache has a property of the same name, but this one is resolved from the
	/// LanguageLocale picklist, not LocaleSid.
	/// </summary>
	public PicklistItemJson? Item_En_Us { get; private set; }

	public UserLanguageLocalePicklistCache() : base(EndpointTables.User, EndpointTablePicklists.User_LanguageLocale)
	{
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		Item_En_Us = ById.TryGetValue(EndpointTablePicklistItems.User_LanguageLocale_en_US);

	}
}

public class UserLocalePicklistCache : PicklistItemApiCache
{
	public PicklistItemJson? Item_En_Us { get; private set; }

	public UserLocalePicklistCache() : base(EndpointTables.User, EndpointTablePicklists.User_LocaleSid)
	{
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		Item_En_Us = ById.TryGetValue(EndpointTablePicklistItems.User_LocaleSid_en_US);

	}
}

public class UserEmailEncodingPicklistCache : PicklistItemApiCache
{
	/// <summary>
	/// Only the UTF-8 item gets its own property; no other encoding is resolved here.
	/// </summary>
	public PicklistItemJson? Item_UTF8 { get; private set; }

	public UserEmailEncodingPicklistCache() : base(EndpointTables.User, EndpointTablePicklists.User_EmailEncoding)
	{
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		Item_UTF8 = ById.TryGetValue(EndpointTablePicklistItems.User_EmailEncoding_UTF_8);

	}
}

public class UserTimeZonePicklistCache : PicklistItemApiCache
{
	/// <summary>
	/// Only the GMT item of the time zone picklist gets its own property.
	/// </summary>
	public PicklistItemJson? Item_GMT { get; private set; }

	public UserTimeZonePicklistCache() : base(EndpointTables.User, EndpointTablePicklists.User_TimezoneSid)
	{
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		Item_GMT = ById.TryGetValue(EndpointTablePicklistItems.User_TimezoneSid_GMT);

	}
}
