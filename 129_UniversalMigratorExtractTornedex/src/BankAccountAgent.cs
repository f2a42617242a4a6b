/*
 * Turns one bank account record into a single GlBankAccountPacket when its switch is enabled, and
 * yields nothing otherwise. The type text, account number, subject and description are all
 * required. If any of them is null, InvalidDataException is thrown before the packet is yielded,
 * so a bad record produces no output.
 */
#pragma warning disable CA1019, CA1707
namespace UniversalMigrator.Extract.Tornedex.Agents
{
	using System.Collections.Generic;
	using System.IO;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Common.Tornedex;
	using UniversalMigrator.Connectivity.Tornedex;
	using UniversalMigrator.Extract.DynamicsBase;
	using UniversalMigrator.Storage;

	internal class BankAccountAgent : QueryAgent<BankAccountJson, Include_Any>
	{
		public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }
		
		#pragma warning disable CS1998
		protected override async IAsyncEnumerable<object> ConvertItemAsync(BankAccountJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		#pragma warning restore CS1998
		{
			// The Id is checked ahead of the switch, so a record lacking one fails even when the
			// packet is disabled.
			var id = Input.Id ?? throw new InvalidDataException("Is a required field but appears to be missing from the data.");

			if (Include_GlBankAccount.IsEnabled())
			{
				var packet = new Frame<GlBankAccountPacket>()
				{
					Original =
					{
						Id = id,
						Kind = Input.BankAccountType_Text ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
						ReferenceCode = Input.AccountNumber ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
						Subject = Input.Subject ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
						Description = Input.Description ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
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
