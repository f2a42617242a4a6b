/*
 * Turns each user record read from the cached user query into one user packet frame. GetItemsAsync
 * supplies the records, and ConvertItemAsync maps each record's fields, raw serialized content and
 * view URL into the packet, but only while the user include is enabled.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.LegalServer.Agents
{
	internal class UserAgent : Agent<UserJson, Include_Any>
	{
		/// <summary>
		/// When this include reports disabled, ConvertItemAsync yields nothing for the record.
		/// </summary>
		public required Include_User Include_User
		{
			protected get;

			init;
		}

		/// <summary>
		/// GetItemsAsync returns this object unchanged as the record stream, so it must be an async
		/// sequence of UserJson.
		/// </summary>
		public required UserApiQuery Cache
		{
			protected get;

			init;
		}


		protected override async IAsyncEnumerable<object> ConvertItemAsync ( UserJson Input, AgentContext InputContext )
		{
			var lId =
				GetUserId(Input.Uuid);

			if ( Include_User.IsEnabled(false) )
			{


				// Status is Active only when Active is exactly true, so false and null both map to
				// Deleted. Each null text field becomes an empty string.
				var lFrame_User =
					new Frame<UserPacket>
					{
						Original =
						{
							Status = Input.Active == true ? PacketStatus.Active : PacketStatus.Deleted,

							Id = lId,

							Prefix = Input.Salutation ?? String.Empty,
							FirstName = Input.First ?? String.Empty,
							MiddleName = Input.Middle ?? String.Empty,
							LastName = Input.Last ?? String.Empty,
							Suffix = Input.Suffix ?? String.Empty,

							UserName = Input.Login ?? String.Empty,
							Email = Input.Email ?? String.Empty,

							Fax = Input.Phone_Fax ?? String.Empty,
							Phone = Input.Phone_Business ?? String.Empty,

							Title = Input.Title ?? String.Empty
						},
						Source =
						{
							Content = Serialize(Input),
							View_Url = GetViewUrl(Input)
						}
					}
						.Create();


				yield return lFrame_User;
			}

			yield break;
		}

		protected override IAsyncEnumerable<UserJson> GetItemsAsync ( System.Threading.CancellationToken Token )
		{
			return Cache;
		}

	}
}
