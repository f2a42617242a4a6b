/*
 * Turns one payment record into a single ArPaymentPacket when its switch is enabled, and yields
 * nothing otherwise. Method text, reference code, subject and description are required. Each
 * throws InvalidDataException when null, before anything is yielded.
 */
#pragma warning disable CA1019, CA1707, CA2234
namespace UniversalMigrator.Extract.Tornedex.Agents
{
	using System.Collections.Generic;
	using System.IO;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Common.Tornedex;
	using UniversalMigrator.Connectivity.Tornedex;
	using UniversalMigrator.Extract.DynamicsBase;
	using UniversalMigrator.Storage;
	using ArPaymentPacket = UniversalMigrator.Storage.ArPaymentPacket;

	internal class PaymentAgent : QueryAgent<PaymentJson, Include_Any>
	{
		public required Include_ArPayment Include_ArPayment { protected get; init; }
		
		#pragma warning disable CS1998
		protected override async IAsyncEnumerable<object> ConvertItemAsync(PaymentJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		#pragma warning restore CS1998
		{
			// The Id is checked ahead of the switch, so a record lacking one fails even when the
			// packet is disabled.
			var id = Input.Id ?? throw new InvalidDataException("Is a required field but appears to be missing from the data.");
			
			if (Include_ArPayment.IsEnabled())
			{
				var packet = new Frame<ArPaymentPacket>()
				{
					Original =
					{
						Id = id,
						Kind = Input.PaymentMethod_Text ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
						ReferenceCode = Input.ReferenceCode ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
						Subject = Input.Subject ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
						Description = Input.Description ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
						Date = Input.Date,
						Amount = Input.Amount ?? 0,
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input),
					}
				};
				
				yield return packet.WithMeta(Input).CreateIfValid();
			}
		}
	}
}
