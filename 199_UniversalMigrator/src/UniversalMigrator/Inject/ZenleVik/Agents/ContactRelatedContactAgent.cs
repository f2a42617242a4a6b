/*
 * Links an employer contact to an employee contact in the target system by adding the employee as
 * a client of the company. It accepts only an Employer parent with an Employee child whose
 * recorded contact types are Company and Person, and throws NotImplementedException for any other
 * combination. Both source ids must already have entries in Contacts and ContactTypes before this
 * runs.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class ContactRelatedContactAgent
	: Agent<ContactRelatedEntityPacket, Include_ContactRelatedContact, JsonBase<long>>
{
	public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }
	public required Map_Id_To_ContactType ContactTypes { protected get; init; }
	protected override async Task<JsonBase<long>> InjectItemAsync(
		Frame<ContactRelatedEntityPacket> Input,
		ConcurrentInjectorAgent9Context Context,
		ApiClient ApiClient,
		UserJson User)
	{
		// The relation's role labels are checked here; the stored contact types are checked
		// separately below, so both must agree.
		if ( Input.Final.Parent.Kind.AsText().Equals(ContactRelatedEntityPacketKind.Employer) == false )
			throw new NotImplementedException();

		if ( Input.Final.Child.Kind.AsText().Equals(ContactRelatedEntityPacketKind.Employee) == false )
			throw new NotImplementedException();

		// Maps the parent's source id to its target-side id through Contacts; the child is mapped
		// the same way.
		var Company_Id = StorageAccess.GetOrThrow(
			Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

		var Client_Id = StorageAccess.GetOrThrow(
			Input, Contacts, x => x.Final.Child.Id, x => x.Final.Child.Id);

		var ParentKind = ContactTypes.Id_To_Value.GetOrThrow(
			Input.Final.Parent.Id, FrameExceptions.MissingContact);

		var ChildKind = ContactTypes.Id_To_Value.GetOrThrow(
			Input.Final.Child.Id, FrameExceptions.MissingContact);

		if ( ParentKind != ContactPacketKind.Company )
			throw new NotImplementedException();

		if ( ChildKind != ContactPacketKind.Person )
			throw new NotImplementedException();

		// Each packet adds exactly one client to the company.
		var Command = new CompanyContactCommand
		{
			Clients = ImmutableList.Create(new IdCommand { Id = Client_Id })
		};
		await Concurrent_Http_Requests.InvokeAsync(() =>
			ApiClient
				.CompanyContact(Company_Id)
				.InsertAsync(Command));

		// The result is the company as read back after the insert, not the insert's response.
		return await Concurrent_Http_Requests.InvokeAsync(() =>
			ApiClient
				.Company
				.SelectAsync(Company_Id));
	}
}
