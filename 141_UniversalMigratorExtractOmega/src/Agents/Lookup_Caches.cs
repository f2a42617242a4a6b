/*
 * Defines secondary lookups over the caches. Each class is an AsyncLookup built FromQuery over one
 * cache type, and its only code is the GetId override. That override picks the record property
 * used as the lookup key, while the record itself is both input and output.
 */
using UniversalMigrator.Agents;

using UniversalMigrator.Extract.Omega.Legacy;

namespace UniversalMigrator.Extract.Omega.Agents;

/// <summary>
/// Keys matter lookups by Fixed_MatterLookup_Id instead of the cache's own string key.
/// </summary>
internal class UserCache_ByFixedMatterId : AsyncLookup<long, MatterLookup, MatterLookup>.FromQuery<MatterLookupCache>
{
	protected override long GetId(MatterLookup Input) => Input.Fixed_MatterLookup_Id;
}

/// <summary>
/// Nullable key, since ContactId is read as long?; the lookup below indexes ContactClientCache a
/// second way, by ClientId.
/// </summary>
internal class ContactClientCache_ByContactId : AsyncLookup<long?, ContactClient, ContactClient>.FromQuery<ContactClientCache>
{
	protected override long? GetId(ContactClient Input) => Input.ContactId;
}

internal class ContactClientCache_ByClientId : AsyncLookup<long?, ContactClient, ContactClient>.FromQuery<ContactClientCache>
{
	protected override long? GetId(ContactClient Input) => Input.ClientId;
}

internal class ContactCache_ByAddressId : AsyncLookup<long?, Contact, Contact>.FromQuery<ContactCache>
{
	protected override long? GetId(Contact Input) => Input.AddressId;
}

internal class UserCache_ByUserNumber : AsyncLookup<long?, User, User>.FromQuery<UserCache>
{
	protected override long? GetId(User Input) => Input.UserNumber;
}

/// <summary>
/// Indexes costs by their string Invoice_Id; the fee and interest lookups below do the same for
/// their records.
/// </summary>
internal class ArCostCache_ByReferenceCode : AsyncLookup<string, ArCost, ArCost>.FromQuery<ArCostCache>
{
	protected override string GetId(ArCost Input) => Input.Invoice_Id;
}

internal class ArFeeCache_ByReferenceCode : AsyncLookup<string, ArFee, ArFee>.FromQuery<ArFeeCache>
{
	protected override string GetId(ArFee Input) => Input.Invoice_Id;
}

internal class ArInterestCache_ByReferenceCode : AsyncLookup<string, ArInterest, ArInterest>.FromQuery<ArInterestCache>
{
	protected override string GetId(ArInterest Input) => Input.Invoice_Id;
}

internal class InvoiceRelatedTimeActivityCache_ByTimeActivityId : AsyncLookup<long, InvoiceRelatedTimeActivity, InvoiceRelatedTimeActivity>.FromQuery<InvoiceRelatedTimeActivityCache>
{
	protected override long GetId(InvoiceRelatedTimeActivity Input) => Input.TimeActivityId;
}

internal class InvoiceRelatedExpenseActivityCache_ByTimeActivityId : AsyncLookup<long, InvoiceRelatedExpenseActivity, InvoiceRelatedExpenseActivity>.FromQuery<InvoiceRelatedExpenseActivityCache>
{
	protected override long GetId(InvoiceRelatedExpenseActivity Input) => Input.ExpenseActivityId;
}
