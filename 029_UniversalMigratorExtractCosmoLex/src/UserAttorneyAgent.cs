/*
 * Extracts attorneys as user packets. GetItemsAsync streams the attorney cache's safe values, and
 * ConvertItemAsync yields at most one user frame per attorney, and only while the user include is
 * enabled. The email address is looked up in the user cache, first by full name and then by
 * initials. It stays empty when neither lookup matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CosmoLex.Agents;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

class UserAttorneyAgent : Agent<AttorneyJson, Include_Any>
{
	public required Include_User   Include_User  { protected get; init; }
	public required AttorneyApiCache Cache       { protected get; init; }
	public required UserApiCache     Users       { protected get; init; }
	public required TimeKeeperApiCache Timekeepers    { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(AttorneyJson Input, QueryExtractorInputContext InputContext)
	{
		{
			var UserId    = AttorneyUserId(Input.AttorneyId);	

			// With users excluded, the attorney produces no output.
			if (Include_User.IsEnabled())
			{
				string? EmailAddress = null;

				if (EmailAddress.IsBlank())
				{
					// The first pass takes the first cached user whose full name text exactly
					// equals the attorney name.
					EmailAddress =
						Users
							.Values
							.Where(x => x.FullName.AsText().Equals(Input.AttorneyName))
							.FirstOrDefault()?.EmailAddress;
				}

				if (EmailAddress.IsBlank())
				{
					// The fallback parses each user's name, skips names that fail to parse, and
					// compares first-middle-last initials with the attorney's initials. When
					// several users share the same initials, the first one enumerated wins.
					EmailAddress =
						Users
							.Values
							.Select(y   => new { y, PersonName = EntityName.ParsePersonName(y.FullName) })
							.Where(x    => x.PersonName != null)
							.Select(x   => new { x, PersonInitials = PersonNameFormats.FirstMiddleLastInitials.FormatName(x.PersonName) })
							.Where(x    => x.PersonInitials.AsText().Equals(Input.Initials))
							.Select(x   => x.x.y)
							.FirstOrDefault()?.EmailAddress;
				}

				string? FirstName = null;
				string? MiddleName = null;
				string? LastName = null;

				UserPacket.ParseName(Input.AttorneyName, out FirstName, out MiddleName, out LastName);

				// Inactive attorneys are still emitted, marked Terminated. The raw attorney record
				// is serialized as the source content.
				var Response = new Frame<UserPacket>
				{
					Original =
					{
						Status          = Input.Active ? PacketStatus.Normal : PacketStatus.Terminated,
						Id              = UserId,
						ReferenceCode   = Input.Initials ?? "",

						FullName    = Input.AttorneyName ?? "",
						FirstName   = FirstName,
						MiddleName  = MiddleName,
						LastName    = LastName,
						Email       = EmailAddress ?? "",
					},
					Source =
					{
						Content = Serialize(Input),
					},
				}.
				Create();

				yield return Response;
			}
		}
	}
	protected override IAsyncEnumerable<AttorneyJson> GetItemsAsync(CancellationToken Token)
		=> Cache.SafeValues.ToAsyncEnumerable();
}
