/*
 * Base class for extractor agents that stream one legacy record type from LegacyDatabase and turn
 * it into target data. It holds shared values read from the string table, such as custom field
 * keys and the rate class range. It also holds static helpers that build target ids by joining a
 * type prefix and source codes through Frame.AggregateId or Frame.PrefixId. The lookup helpers map
 * legacy reference codes to record ids through caches and fall back to the reference code itself
 * when nothing is cached. LegacyDb and TargetTimeZone are required init properties, so both are
 * set before GetItemsAsync runs.
 */
using System.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Rate class numbers run from 1 to 90. With GetRateClassIdByArrayIndex, array index 0 gives
	/// class 1 and index 89 gives class 90.
	/// </summary>
	protected static long RateClassMin { get;  } = 1L;
	protected static long RateClassMax { get; } = 90L;

	/// <summary>
	/// Static initializers in a generic class run once for each closed Agent&lt;TData, TOptions&gt;
	/// type, so each derived agent reads these string table values for itself.
	/// </summary>
	protected static string Activity_Billed_NoInvoice { get;  } = StringTables.StringTable.vt();
	protected static string InvoiceNoBalance { get;  } = StringTables.StringTable.vu();
	protected static string CalendarCategory_CourtHoliday { get; } = StringTables.StringTable.vv();

	protected static string Custom_Contact_ContactPerson { get; } = StringTables.StringTable.vw();
	protected static string Custom_Contact_AltId { get; } = StringTables.StringTable.vx();
	protected static string Custom_Contact_BillThreshold_BillAfterDays { get; } = StringTables.StringTable.vy();
	protected static string Custom_Contact_BillingInterval { get; } = StringTables.StringTable.vz();
	protected static string Custom_Contact_CaseRate { get; } = StringTables.StringTable.wa();
	protected static string Custom_Contact_CeilingOnFees { get; } = StringTables.StringTable.wb();
	protected static string Custom_Contact_DiscountOnFees { get; } = StringTables.StringTable.wc();
	protected static string Custom_Contact_FeeArrangement_Unknown { get; } = StringTables.StringTable.wd();
	protected static string Custom_Contact_InstallmentPaymentAmount { get; } = StringTables.StringTable.we();
	protected static string Custom_Contact_MinimumRetainerBalance { get; } = StringTables.StringTable.wf();
	protected static string Custom_Contact_PromptPaymentDays { get; } = StringTables.StringTable.wg();
	protected static string Custom_Contact_PromptPaymentDiscountPercent { get; } = StringTables.StringTable.wh();
	protected static string Custom_Contact_RateOrAmount { get; } = StringTables.StringTable.wi();
	protected static string Custom_Contact_ReplenishmentAmount { get; } = StringTables.StringTable.wj();
	protected static string Custom_Contact_TaxCeiling { get; } = StringTables.StringTable.wk();
	protected static string Custom_Contact_Threshold_Amount { get; } = StringTables.StringTable.wl();
	protected static string Custom_Contact_RateSchedule { get; } = StringTables.StringTable.wm();
	protected static string Custom_Contact_ThresholdDays { get; } = StringTables.StringTable.wn();
	protected static string Custom_Contact_NextBillDate { get; } = StringTables.StringTable.wo();
	protected static string Custom_Contact_Type { get; } = StringTables.StringTable.wp();
	protected static string Custom_Contact_IsFlagged { get; } = StringTables.StringTable.wq();
	protected static string Custom_Contact_Amount { get; } = StringTables.StringTable.wr();

	/// <summary>
	/// Most matter keys reuse the string table entry of a contact key, so the matter and contact
	/// definitions share that value; Location and Department have their own entries.
	/// </summary>
	protected static string Custom_Matter_ThresholdDays { get; } = StringTables.StringTable.wl();
	protected static string Custom_Matter_RateSchedule { get; } = StringTables.StringTable.wm();
	protected static string Custom_Matter_NextBillDate { get; } = StringTables.StringTable.wo();
	protected static string Custom_Matter_Location { get; } = StringTables.StringTable.ws();
	protected static string Custom_Matter_BillingInterval { get; } = StringTables.StringTable.vz();
	protected static string Custom_Matter_Department { get; } = StringTables.StringTable.wt();
	protected static string Custom_Matter_RateOrAmount { get; } = StringTables.StringTable.wi();
	protected static string Custom_Matter_PromptPaymentDiscountPercent { get; } = StringTables.StringTable.wh();
	protected static string Custom_Matter_TaxCeiling { get; } = StringTables.StringTable.wk();
	protected static string Custom_Matter_CaseRate { get; } = StringTables.StringTable.wa();

	/// <summary>
	/// GetItemsAsync reads all of its records from this database.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }
	/// <summary>
	/// Kept for derived agents; nothing in this class reads it.
	/// </summary>
	public required Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <summary>
	/// Streams TData records lazily and passes Token through, so cancellation stops the legacy
	/// read.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
		LegacyDb.ListAsync<TData>(Token);

	/// <summary>
	/// Both two-argument overloads feed the three-part form and differ only in the prefix passed,
	/// so static and regular definitions are told apart by that middle segment.
	/// </summary>
	protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Id) =>
		GetCustomFieldDefinitionId(ParentType, StringTables.StringTable.vf(), Id);
	protected static string GetCustomFieldDefinitionId(string ParentType, string Id ) =>
		GetCustomFieldDefinitionId(ParentType, StringTables.StringTable.vg(), Id);
	protected static string GetCustomFieldDefinitionId(string ParentType, string Prefix, string Id ) =>
		Frame.AggregateId(ParentType, Prefix, Id);

	/// <summary>
	/// Enum values are interpolated as their names. For example, GetUserId("JD") aggregates the
	/// code prefix, "User", "Staff" and "JD".
	/// </summary>
	protected static string GetCodeId((CodeClass CodeClass, CodeType CodeType, string ReferenceCode) Id) =>
		GetCodeId(Id.CodeClass, Id.CodeType, Id.ReferenceCode);
	protected static string GetCodeId(CodeClass CodeClass, CodeType CodeType, string ReferenceCode) =>
		Frame.AggregateId(StringTables.StringTable.vh(), $"{CodeClass}", $"{CodeType}", ReferenceCode);

	/// <summary>
	/// User ids use the User class and Staff type; every other code helper below uses the
	/// Productivity class.
	/// </summary>
	protected static string GetUserId(string Id) =>
		GetCodeId(CodeClass.User, CodeType.Staff, Id);
	protected static string GetOriginatingAttorneyId(string Id) =>
		GetCodeId(CodeClass.Productivity, CodeType.OriginatingAttorney, Id);
	protected static string GetMatterTypeId(string Id) =>
		GetCodeId(CodeClass.Productivity, CodeType.MatterType, Id);
	protected static string GetMatterGroupId(string Id) =>
		GetCodeId(CodeClass.Productivity, CodeType.MatterGroup, Id);
	protected static string GetResponsibleAttorneyId(string Id) =>
		GetCodeId(CodeClass.Productivity, CodeType.ResponsibleAttorney, Id);
	protected static string GetBillingAttorneyId(string Id) =>
		GetCodeId(CodeClass.Productivity, CodeType.BillingAttorney, Id);
	protected static string GetPracticeAreaId(string Id) =>
		GetCodeId(CodeClass.Productivity, CodeType.MatterType, Id);
	/// <summary>
	/// The code id is prefixed with ParentId, so the same location code under two parents gives two
	/// different ids; GetDepartmentId works the same way.
	/// </summary>
	protected static string GetLocationId(string ParentId, string Code) =>
		Frame.PrefixId(ParentId, GetCodeId(CodeClass.Productivity, CodeType.Location, Code));
	protected static string GetDepartmentId(string ParentId, string Code) =>
		Frame.PrefixId(ParentId, GetCodeId(CodeClass.Productivity, CodeType.Department, Code));
	protected static string GetClientTypeId(string Code) =>
		GetCodeId(CodeClass.Productivity, CodeType.ClientType, Code);
	protected static string GetClientGroupId(string Code) =>
		GetCodeId(CodeClass.Productivity, CodeType.ClientGroup, Code);
	protected static string GetReferredById(string Code) =>
		GetCodeId(CodeClass.Productivity, CodeType.ReferredBy, Code);
	protected static string GetRateClassId(long Id) =>
		Frame.PrefixId(StringTables.StringTable.vf(), Id);
	/// <summary>
	/// Converts a zero-based array position into a one-based rate class number before building the
	/// id, so index 4 becomes rate class 5.
	/// </summary>
	protected static string GetRateClassIdByArrayIndex(long Id) =>
		GetRateClassId(Id + 1);

	protected static string GetClientId(string Id) =>
		Frame.PrefixId(StringTables.StringTable.vi(), Id);

	protected static string GetContactId(string Id) =>
		Frame.PrefixId(StringTables.StringTable.vj(), Id);

	protected static string GetMatterId(string Id) =>
		Frame.PrefixId(StringTables.StringTable.vk(), Id);

	protected static string GetGlCategoryId(TransactionType Id) =>
		Frame.PrefixId(StringTables.StringTable.vl(), $"{Id}");

	/// <summary>
	/// Looks the reference code up in the cache and takes the first matching client if there are
	/// duplicates. If a client is found its Id is used; otherwise the reference code itself is
	/// used. Both cases get the client prefix.
	/// </summary>
	protected static string GetClientIdByReferenceCode(string ReferenceCode, ClientCache_ByReferenceCode Cache)
	{
		string ret = ReferenceCode;
		Client? client = Cache.ByIds[ReferenceCode].FirstOrDefault();
		if (client != null)
		{
			ret = client.Id;
		}
		return GetClientId(ret);
	}

	/// <summary>
	/// The fallback id is the matter reference code built from both codes. The cache is keyed by
	/// the (client, matter) pair, and a cached matter's Id replaces the fallback before the matter
	/// prefix is applied.
	/// </summary>
	protected static string GetMatterIdByReferenceCode(string ClientReferenceCode, string MatterReferenceCode,
		MatterCache_ByReferenceCode Cache)
	{
		string ret = GetMatterReferenceCode(ClientReferenceCode, MatterReferenceCode);
		Matters? matter = Cache.ByIds[(ClientReferenceCode, MatterReferenceCode)].FirstOrDefault();
		if (matter != null)
		{
			ret = matter.Id;
		}
		return GetMatterId(ret);
	}
	/// <summary>
	/// Tuple overload that unpacks the pair and forwards, so callers holding a cache key can pass
	/// it as is.
	/// </summary>
	protected static string GetMatterIdByReferenceCode((string ClientReferenceCode, string MatterReferenceCode) ReferenceCode,
		MatterCache_ByReferenceCode Cache)
	{
		( string ClientReferenceCode, string MatterReferenceCode) = ReferenceCode;
		return GetMatterIdByReferenceCode(ClientReferenceCode, MatterReferenceCode, Cache);
	}


	protected static string GetCalendarCodeId((CalendarCodeType Type, CalendarEntryMor HolidayType, string Code) Id) =>
		GetCalendarCodeId(Id.Type, Id.HolidayType, Id.Code);
	/// <summary>
	/// Built like code ids: a fixed prefix, then the Type and HolidayType enum names, then the
	/// code.
	/// </summary>
	protected static string GetCalendarCodeId(CalendarCodeType Type, CalendarEntryMor HolidayType, string Code) =>
		Frame.AggregateId(StringTables.StringTable.vm(), $"{Type}", $"{HolidayType}", Code);
	/// <summary>
	/// Category ids fix the type to CalendarCodeType.Category, so only the holiday type and code
	/// vary.
	/// </summary>
	protected static string GetCalendarCategoryId(CalendarEntryMor HolidayType, string Code) =>
		GetCalendarCodeId(CalendarCodeType.Category, HolidayType, Code);

	protected static string GetCalendarEntryId(string Id) =>
		Frame.PrefixId(StringTables.StringTable.vn(), Id);

	protected static string GetActivityTagCategoryId(string Id) =>
		Frame.PrefixId(StringTables.StringTable.vo(), Id);

	protected static string GetActivityTagId(string Id) =>
		Frame.PrefixId(StringTables.StringTable.vp(), Id);

	protected static string GetChartOfAccountId(string Id) =>
		Frame.PrefixId(StringTables.StringTable.vq(), Id);

	/// <summary>
	/// The matter id is prefixed to the entry id, which is then prefixed again with the activity
	/// prefix, so equal entry ids under different matters do not collide.
	/// </summary>
	protected static string GetActivityEntryId(string MatterId, string Id) =>
		Frame.PrefixId(StringTables.StringTable.vr(), Frame.PrefixId(MatterId, Id));

	/// <summary>
	/// The params overload forwards to the enumerable form. Parts go through WhereIsNotBlank before
	/// JoinDot, so blank parts add no segment.
	/// </summary>
	protected static string GetMatterReferenceCode(params string[] Parts) =>
		GetMatterReferenceCode(Parts.AsEnumerable());
	protected static string GetMatterReferenceCode(IEnumerable<string> Parts) =>
		Parts.WhereIsNotBlank().JoinDot();

	protected static string GetArTransactionId(string Id) =>
		Frame.PrefixId(StringTables.StringTable.vs(), Id);
	/// <summary>
	/// Among the cached transactions with this billing reference, only Invoice ones are considered
	/// and the first is used; its id gets the AR transaction prefix. If there is no match, Id is
	/// returned unchanged.
	/// </summary>
	protected static string GetInvoiceId_ByBillingReferenceCode(string Id, ArTransactionCache_ByBillingReferenceCode Cache)
	{
		string ret = Id;
		var arTransaction = Cache.ByIds[Id]
			.Where(x => x.TransactionType == TransactionType.Invoice).FirstOrDefault();
		if (arTransaction != null)
		{
			ret = GetArTransactionId(arTransaction.Id);
		}

		return ret;
	}
}
