/*
 * Turns each transaction record from the injected query into a general-ledger activity packet
 * under its resolved parent record. The conversion needs the trust-balance include flag and a
 * parent whose table and reference both resolve. The amount's sign is set from the transaction
 * type. The subject is taken from the matching item template, and the serialized source record is
 * kept with the packet.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json.Id;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.SalesForceBase;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class TransactionAgent : Agent<TransactionJson, Include_Any>
{
	public required Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { protected get; init; }

	public required TransactionApiQuery Cache { protected get; init; }
	public required ItemTemplateApiCache ItemTemplates { protected get; init; }

	public required TableNameResolver TableNames { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TransactionJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var _packetid = Input.Id ?? string.Empty;

		// The related-record reference is split into a parent table and reference by the name
		// resolver, and both are needed for the Parent id below.
		var (_casetable, _caseref) = TableNames.GetParent(Input.seltalio_fin__lit_Related_Record__c);
		
		// If the flag is off or either part of the parent is blank, nothing is yielded for this
		// record.
		if (FlagOptions.IsEnabled(Include_MatterTrustAccountBalance) &&
		    _casetable.IsNotBlank() && _caseref.IsNotBlank())
		{
			// A missing amount counts as 0. Any type other than exactly "Payment" is negated, so
			// 250 with type "Charge" becomes -250, while 250 as "Payment" stays 250.
			var _amount = Input.seltalio_fin__lit_Amount__c ?? 0m;
			if (!Input.seltalio_fin__lit_Transaction_Type__c.AsText().Equals("Payment"))
				_amount *= -1m;

			// The subject stays empty when the item id has no matching template in the cache.
			var _subject = string.Empty;
			var _item = ItemTemplates.ById
				.TryGetValue(Input.seltalio_fin__lit_Item__c);
			if (_item != null)
				_subject = _item.Name.Coalesce();

			var _status = GetPacketStatus(Input);

			// The bank account is identified by the record's account source, with an empty id when
			// it is missing.
			var _archive = new Frame<GlActivityPacket>
			{
				Original = new GlActivityPacket
				{
					Status = _status,
					Id = _packetid,    
					Kind = Input.seltalio_fin__lit_Transaction_Type__c ?? string.Empty,
					ReferenceCode = Input.Name ?? string.Empty,
					Subject = _subject,   
					Description = Input.seltalio_fin__lit_Description__c ?? string.Empty,
					Date = Input.seltalio_fin__lit_Date_Paid__c,
					Amount = _amount,
					Parent = PolymorphicIds.From(_casetable, _caseref),
					GlBankAccount = { Id = Input.seltalio_fin__lit_Account_Source__c ?? string.Empty }    
				},
				Source =
				{
					Content = Serialize(Input),    
					View_Url = GetViewUrl(Input)
				}
			}.WithMeta(Input).Create();

			yield return _archive;
		}
	}

	/// <summary>
	/// Items stream directly from the injected query, and the token is not used.
	/// </summary>
	protected override IAsyncEnumerable<TransactionJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
