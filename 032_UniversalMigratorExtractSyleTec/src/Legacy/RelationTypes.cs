/*
 * Declares cache types for legacy records and maps numeric activity status values to
 * ActivityStatusCode. The name-to-address caches share one base that keys each link by its NameId.
 * ActivityStatusCodes.parse is what ActivityStatus uses to derive its status from the row Id.
 */
using System;
namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal class PhoneAddressCache : Cache<PhoneAddress>
{
	public PhoneAddressCache()
	{
	}
}
internal abstract class NameToAddressCache<TValue> : System.Threading.Tasks.LegacyDatabaseLookup<Extract.SyleTec.Legacy.LegacyDatabase, long, TValue> where TValue : NameAddressLink
{
	/// <summary>
	/// Keys each link by its NameId rather than by its own identity, so lookups go by the name that
	/// owns the link.
	/// </summary>
	protected override long GetId(TValue Input)
	{
		return Input.NameId;
	}
}
internal class NameToWebAddressCache : NameToAddressCache<WebAddressNameLink>
{
	public NameToWebAddressCache()
	{
	}
}
internal class NameToPostalAddressCache : NameToAddressCache<PostalAddressNameLink>
{
	public NameToPostalAddressCache()
	{
	}
}
internal class NameToPhoneAddressCache : NameToAddressCache<PhoneAddressNameLink>
{
	public NameToPhoneAddressCache()
	{
	}
}
internal class ContactCache : Cache<Contact>
{
	public ContactCache()
	{
	}
}
internal class ActivityStatusCache : Cache<ActivityStatus>
{
	public ActivityStatusCache()
	{
	}
}
internal class CustomFieldDefinitionCache : Cache<CustomFieldDefinition>
{
	public CustomFieldDefinitionCache()
	{
	}
}
internal class CustomFieldDataTypeCache : Cache<CustomFieldDataType>
{
	public CustomFieldDataTypeCache()
	{
	}
}
internal class ChartOfAccountCategoryCache : Cache<ChartOfAccountCategory>
{
	public ChartOfAccountCategoryCache()
	{
	}
}
internal static class ActivityStatusCodes
{
	/// <summary>
	/// A null input and any value outside -2 to 10 both give Unknown; for example, 7 gives Adjusted
	/// and 11 gives Unknown.
	/// </summary>
	public static ActivityStatusCode parse(long? Input)
	{
		ActivityStatusCode status = ActivityStatusCode.Unknown;
		if (Input.HasValue)
		{
			// GetValueOrDefault is read only after HasValue is checked, so the switch never sees a
			// null.
			status = Input.GetValueOrDefault() switch
			{
				-2L => ActivityStatusCode.Deleted,
				-1L => ActivityStatusCode.Queued,
				0L => ActivityStatusCode.Draft,
				1L => ActivityStatusCode.Locked,
				2L => ActivityStatusCode.Finalized,
				3L => ActivityStatusCode.Posted,
				4L => ActivityStatusCode.Tagged,
				5L => ActivityStatusCode.Billed,
				6L => ActivityStatusCode.Paid,
				7L => ActivityStatusCode.Adjusted,
				8L => ActivityStatusCode.Reversed,
				9L => ActivityStatusCode.Closed,
				10L => ActivityStatusCode.Void,
				_ => ActivityStatusCode.Unknown
			};
		}
		return status;
	}
}
