/*
 * Turns each matter trust balance into a bank account packet and a GL activity packet, each gated
 * by its own include switch. Both use the balance's id as their own id, and the activity refers to
 * the bank account through that id.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Agents
{
	internal class MatterTrustBalanceAgent
		: Agent<MatterTrustBalance, Include_Any>
	{
		public required Include_GlBankAccount Include_GlBankAccount
		{
			protected get;
			init;
		}

		public required Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance
		{
			protected get;
			init;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterTrustBalance Input, QueryExtractorInputContext InputContext)
		{
			var id = $"{Input.Id}";

			if (Include_GlBankAccount.IsEnabled())
			{
				yield return new Frame<GlBankAccountPacket>
				{
					Original =
					{
						Id = id,
						Subject = Input.AccountName
					}
				}.Create();
			}

			if (Include_MatterTrustAccountBalance.IsEnabled())
			{
				// The parent is the matter, keyed in the matter packet table by the string form of
				// MatterId. For example, MatterId 3 links to the matter whose id is "3".
				yield return new Frame<GlActivityPacket>
				{
					Original =
					{
						Id = id,
						Subject = Input.AccountName,
						Amount = Input.Balance,
						Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
						GlBankAccount =
						{
							Id = id
						}
					}
				}.Create();
			}
		}
	}
}
