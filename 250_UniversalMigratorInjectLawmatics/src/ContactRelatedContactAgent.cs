using System.Collections.Immutable;
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Inject.Lawmatics.AgentHelpers;

namespace UniversalMigrator.Inject.Lawmatics.Agents;
// ContactRelatedContactAgent
#if true
internal class ContactRelatedContactAgent : Agent<ContactRelatedEntityPacket, Include_ContactRelatedContact, JsonBase>
{
	public required Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }
	public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }
	protected override IEnumerable<Expression<Func<Frame<ContactRelatedEntityPacket>, object>>> ActionPlanBuilder_GroupBy()
	{
		yield return x => x.Final.Parent.Id;
	}
	protected override async Task<JsonBase> InjectItemAsync(Frame<ContactRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		// COMPANY
		StorageAccess.AssertIfInvalid
		(
			Input,
			x => x.Final.Parent.Role,
			x => x.Final.Parent.Role,
			[CompanyRoles.Company, CustomFieldDefinitionPacketNames.PrimaryPointOfContact]
		);
		StorageAccess.AssertIfInvalid
		(
			Input,
			x => x.Final.Child.Role,
			x => x.Final.Child.Role,
			[CompanyRoles.Company, CustomFieldDefinitionPacketNames.PrimaryPointOfContact]
		);
		var (Company_Id, Company_FrameValueType) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.Parent.Id, x => x.Final.Parent.Id, ContactResults);
		var (Contact_Id, Contact_FrameValueType) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.Child.Id, x => x.Final.Child.Id, ContactResults);
		var Company_Role = Input.Final.Parent.Role;
		var Contact_Role = Input.Final.Child.Role;
		if (Company_FrameValueType == JsonType.Contact && Contact_FrameValueType == JsonType.Company)
		{
			(Company_Id, Contact_Id) = (Contact_Id, Company_Id);
			(Company_FrameValueType, Contact_FrameValueType) = (Contact_FrameValueType, Company_FrameValueType);
			(Company_Role, Contact_Role) = (Contact_Role, Company_Role);
		}
		if (Company_FrameValueType != JsonType.Company || Contact_FrameValueType != JsonType.Contact)
		{
			throw new NotImplementedException("Frame intake logic invalid. Should be COMPANY and CONTACT");
		}

		var CompanyJson = await AgentContext.ApiClient.Company.SelectItemAsync(Company_Id).DefaultAwait();
		var ContactRelationships = new List<string> { Contact_Id };
		ContactRelationships.Add
		(
			from x in (CompanyJson?.Relationships?.Contacts?.Data).EmptyIfNull()
			select x.Id
		);
		var Contact_Ids = ContactRelationships.Distinct().ToImmutableList();
		var CompanyCommand = new CompanyCommand
		{
			Contact_Ids = Contact_Ids,
		};
		if (Contact_Role == CustomFieldDefinitionPacketNames.PrimaryPointOfContact)
		{
			CompanyCommand = CompanyCommand with
			{
				Primary_Contact = Contact_Id,
			};
		}
		var Json = await AgentContext.ApiClient.Company.UpdateItemAsync(Company_Id, CompanyCommand).DefaultAwait();
		return Json;
	}
}
#endif
