/*
 * Turns each legacy AP invoice record into at most one AP invoice packet, yielded only when the AP
 * invoice include switch is on. Dates are shifted into the target time zone, missing amounts
 * become 0, the raw record is serialized as source content, and metadata is attached before
 * CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class APInvoiceAgent : Agent<APInvoice, Include_Any>
{
    public required Include_ApInvoice Include_ApInvoice { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(APInvoice Input, QueryExtractorInputContext InputContext)
    {
        var id = GetAPInvoiceId(Input.Id);
        // Takes the first non-null of the remit-to id and the vendor id, so a remit-to vendor wins
        // whenever both are set.
        var vendorId = new[] { Input.VendorRemitToId, Input.VendorId }.WhereIsNotNull().FirstOrDefault();

		if (Include_ApInvoice.IsEnabled())
		{
			var output = new Frame<ApInvoicePacket>
			{
				Original =
				{
					Id = id,
					DisplayOrder = Input.DisplayOrder,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					Due =
					{
						At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value),
					},
					Issued =
					{
						At = Input.Date_Issued.WithTimeZone(TargetTimeZone.Value),
					},
					Outstanding =
					{
						Override = Input.Amount_due ?? 0,
					},
					Total =
					{
						Override = Input.Amount_Total ?? 0,
					},
					VendorContact =
					{
						Id = GetVendorId(vendorId),
					},
				},
				Source =
				{
					Content = SerializeToString(Input),
				},
			}.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();

			yield return output;
		}
	}
}
