/*
 * Fetches the custom field values stored on one contact, keyed by string, choosing the person or
 * company route from whatever form of contact the caller holds. Every public overload ends in
 * ListPersonAsync or ListCompanyAsync. Those pass a type segment to the protected ListAsync, which
 * builds the URL and hands it to the base class's ListAsync for the request.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
namespace UniversalMigrator.Connectivity.ZolaSuite
{
	public class ContactCustomFieldValueEndpoint : AbstractCustomFieldValueEndpoint
	{
		public Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
			ContactSummaryJson Input,
			CancellationToken Token = default)
		{
			return ListAsync(Input.Id,
				Input.ContactType,
				Token);
		}
		public async Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
			long Id,
			PersonOrCompanyType Type,
			CancellationToken Token = default)
		{
			// Starts empty so that a contact type other than Person or Company returns an empty
			// dictionary without sending any request.
			var ret = ImmutableDictionary<string, CustomFieldDefinitionJson>.Empty;
			if (Type == PersonOrCompanyType.Person)
				ret = await ListPersonAsync(Id,
					Token);
			else if (Type == PersonOrCompanyType.Company)
				ret = await ListCompanyAsync(Id,
					Token);
			return ret;
		}
		public async Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
			ContactBaseJson Input,
			CancellationToken Token = default)
		{
			var ret = ImmutableDictionary<string, CustomFieldDefinitionJson>.Empty;
			// The pattern variables have the derived static types, so these calls bind to the
			// person and company overloads below rather than recursing here. A null input, or any
			// other subtype, yields the empty dictionary.
			if (Input is ContactPersonJson person)
				ret = await ListAsync(person,
					Token);
			else if (Input is ContactCompanyJson company)
				ret = await ListAsync(company,
					Token);
			return ret;
		}
		public Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
			ContactPersonJson Input,
			CancellationToken Token = default)
		{
			return ListPersonAsync(Input.PersonId,
				Token);
		}
		public Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
			ContactCompanyJson Input,
			CancellationToken Token = default)
		{
			return ListCompanyAsync(Input.CompanyId,
				Token);
		}

		public Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListPersonAsync(
			long Id,
			CancellationToken Token = default)
		{
			return ListAsync(
				PersonType,
				Id,
				Token);
		}
		public Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListCompanyAsync(
			long Id,
			CancellationToken Token = default)
		{
			return ListAsync(
				CompanyType,
				Id,
				Token);
		}

		protected Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(
			string Type,
			long ContactId,
			CancellationToken Token = default)
		{
			// The path is the custom field value prefix, then the type segment, a slash and the
			// contact id, so id 42 ends the URL with "/42".
			var url = AbsoluteUri(
				$"{Uri_Contact_CustomField_ContactCustomFieldValue}{Type}/{ContactId}");
			return base.ListAsync(url,
				Token);
		}
	}
}
