/*
 * Maps one ChartOfAccount row to a single GlCategoryPacket frame when the GlCategory flag is on,
 * and keeps the whole serialized input as the frame's source content.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents
{
	internal class ChartOfAccountAgent : Agent<ChartOfAccount, Include_Any>
	{
		public required Include_GlCategory Include_GlCategory { protected get; init; }

		protected async override IAsyncEnumerable<object> ConvertItemAsync(ChartOfAccount Input, QueryExtractorInputContext InputContext)
		{
			// The three parts of the composite key are combined into one id, with the first two
			// formatted as strings.
			string idChartOfAccounts = Frame.AggregateId($"{Input.Id.Item1}", $"{Input.Id.Item2}", Input.Id.Item3);
			string? idUpdatedByUser = GetUserIdByUsername(Input.Updated_ByUsername);
			if (FlagOptions.IsEnabled(Include_GlCategory, false))
			{
				var ChartOfAccountsGlCategoryFrame = new Frame<GlCategoryPacket>
				{
					Original =
					{
						Status = Input.IsActive ? PacketStatus.Authorized : PacketStatus.NotAuthorized,
						Id = idChartOfAccounts,
						Kind = $"{Input.ChartOfAccountKind}",
						Subject = Input.Subject,
						Description = Input.Description,
						Updated =
						{
							By = PolymorphicIds.FromUser(idUpdatedByUser),
						}
					},
					Source =
					{
						Content = SerializeToString(Input)
					}
				}.Create();
				yield return ChartOfAccountsGlCategoryFrame;
			}
		}
	}
}
