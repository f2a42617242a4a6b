using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Turns each system user into a user; a disabled user is kept as inactive.
/// </summary>
internal class SystemUserAgent : QueryAgent<SystemUserJson, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(SystemUserJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		if (Include_User.IsEnabled())
		{
			// E-mail, fax and phone each take the first address that is not blank, in this order.
			yield return new Frame<UserPacket>
			{
				Original =
				{
					Id = Input.Id ?? UnknownId,
					Status = Input.IsDisabled ? PacketStatus.Inactive : PacketStatus.Active,
					ReferenceCode = Input.EmployeeId.Coalesce(),
					FullName = Input.FullName.Coalesce(),
					Prefix = Input.Salutation.Coalesce(),
					FirstName = Input.FirstName.Coalesce(),
					MiddleName = Input.MiddleName.Coalesce(),
					LastName = Input.LastName.Coalesce(),
					Email = new[] { Input.InternalEmailAddress, Input.PersonalEmailAddress, Input.SharepointEmailAddress, Input.YammerEmailAddress }.WhereIsNotBlank().Coalesce(),
					Fax = new[] { Input.Address1_Fax, Input.Address2_Fax }.WhereIsNotBlank().Coalesce(),
					Phone = new[] { Input.MobilePhone, Input.HomePhone }.WhereIsNotBlank().Coalesce(),
					Title = Input.JobTitle.Coalesce(),
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.WithMeta(Input).Create();
		}
	}
}
