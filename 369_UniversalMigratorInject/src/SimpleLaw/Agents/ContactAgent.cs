/*
 * Creates or updates a contact on the target system from a migrated contact packet. It derives the
 * contact type and a readable user id, then builds a two-step chained request. It inserts when the
 * frame has no result id yet and otherwise updates the recorded id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    class ContactAgent
		: Agent<ContactPacket, Include_Contact, object>
    {

		protected override
			async
			Task<object>
			InjectItemAsync(
				Frame<ContactPacket> Input, 
				ConcurrentInjectorAgent9Context Context, 
				ApiClient ApiClient)
		{
			object ret = null;

			// Any kind other than Person is sent as an organization.
			var Type = Input.Final.Kind == ContactPacketKind.Person
				? ContactJsonType.Individual
				: ContactJsonType.Organization;
			// Blank name parts are dropped before JoinDot, and Input.Id always comes last. For
			// organizations this is replaced by the computed full name plus Input.Id.
			var UserId = new string[] { 
				Input.Final.FirstName, 
				Input.Final.MiddleName, 
				Input.Final.LastName, 
				Input.Id 
			}.WhereIsNotBlank().JoinDot();
			if (Type == ContactJsonType.Organization) UserId
				= new string[] {
				Input.Final.FullName_Computed(), 
				Input.Id
			}.WhereIsNotBlank().JoinDot();

			var Category = Constant.DefaultCode;

			// The first request carries the contact fields and meta under a random UserId. The
			// second then sets UserId to the derived value.
			var Data = new[] 
			{ 
				RequestJsons.AsDataReqest(AgentExtensions.WithMeta(new ContactRequestJson()
				{
					UserId = Frame.RandomId(),
					Type = Type,
					Category = Category,
					Name = Input.Final.FullName_Computed(),
					FirstName = Input.Final.FirstName,
					MiddleName = Input.Final.MiddleName,
					LastName = Input.Final.LastName,
					Prefix = Input.Final.Prefix,
					Suffix = Input.Final.Suffix,
				}, Input, UserResults)),
				RequestJsons.AsDataReqest(new ContactRequestJson()
				{
					UserId = UserId,
				}),
			};

			if (Input.Result.Id.IsBlank())
			{
				if (ret == null) ret = await ApiClient.Contact.ChainInsertAsync(Data);
			}
			else
			{
				if (ret == null) ret = await ApiClient.Contact.ChainUpdateAsync(Input.Result.Id, Data);
			}

			return ret;
		}
	}
}
