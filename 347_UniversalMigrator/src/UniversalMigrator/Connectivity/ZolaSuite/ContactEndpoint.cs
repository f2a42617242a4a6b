/*
 * Wraps the contact API: paging through contact summaries, reading address-field lookup lists, and
 * creating, fetching and deleting person and company records. Each operation builds an absolute
 * URL from a base-class prefix and sends it through ApiClient. Persons and companies use separate
 * URLs, so the summary-based overloads branch on ContactType and then call the typed method. Fetch
 * and create return a record only when it carries a ModifiedUser, and otherwise return null.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
	public class ContactEndpoint : Endpoint,
		IQueryEndpoint<ContactSummaryJson>
	{
		public ConcurrentPageWalker<ContactSummaryJson> GetQueryAsync()
		{
			return GetQueryAsync(null);
		}
		public ConcurrentPageWalker<ContactSummaryJson> GetQueryAsync(string? Letter)
		{
			// The walker supplies the page number, size and token for each request. Letter is
			// captured by the closure, so every page of one walker uses the same letter filter.
			var ret = new ConcurrentPageWalker<long, ContactSummaryJson>
			{
				GetPageAsync = async x =>
				{
					var vals = await PageAsync(
						x.Page,
						x.PageSize,
						Letter,
						x.Token);
					return new GetPageResponse<ContactSummaryJson>
					{
						Values = vals
					};
				}
			};
			return ret;
		}
		public async Task<ContactAddressFieldsJson> ContactAddressFields_Get(
			CancellationToken Token = default)
		{
			var url = AbsoluteUri(Uri_Contact_Contact_Fields);
			// A null response becomes an empty object, so the mapping below still builds a result
			// instead of throwing.
			var json = await ApiClient.GetUriAsync<ContactAddressPersonFieldsJson>(url, Token)
				?? new ContactAddressPersonFieldsJson();
			var contactJson = new ContactAddressFieldsJson
			{
				AddressTypes = json.AddressTypeList,
				CountryTypes = json.CountryList,
				InstantMessengerTypes = json.ImTypeList,
				PhoneTypes = json.PhoneTypeList,
			};
			return contactJson;
		}

		public async Task<ImmutableArray<ContactSummaryJson>?> PageAsync(
			long PageIndex,
			long? PageSize = default,
			string? Letter = default,
			CancellationToken Token = default)
		{
			// Without a page size, 10000 contacts are requested per page.
			PageSize ??= 10000L;
			// PageIndex is zero-based and the URL page number is one-based, so index 0 requests
			// page 1. A null Letter interpolates as nothing, which leaves the filter empty.
			var url = AbsoluteUri(
				$"{Uri_Contact_Contact_SearchList}{PageSize}{Uri_Contact_Contact_SearchList_PS}{PageIndex + 1}{Uri_Contact_Contact_SearchList_PN}{Letter}");
			var vals = await ApiClient.GetUriAsync<ImmutableArray<ContactSummaryJson>?>(
				url,
				Token);
			return vals;
		}

		public async Task<ContactPersonJson?> CreateAsync(
			ContactPersonJson Contact)
		{
			ContactPersonJson? ret = default;
			var url = AbsoluteUri(Uri_Contact_Contact_Save);
			var json = await ApiClient.GetJsonAsync<ContactPersonRequestJson>(
				HttpMethod.Post,
				url,
				Contact);
			// A response without a person, or whose person has no ModifiedUser, counts as not
			// created and gives null.
			if (json?.ClientPerson is ContactPersonJson person)
				if (person.ModifiedUser != default)
					ret = person;
			return ret;
		}

		public async Task<ContactCompanyJson?> CreateAsync(
			ContactCompanyJson Contact)
		{
			ContactCompanyJson? ret = default;
			var url = AbsoluteUri(Uri_Contact_Contact_Save2);
			var json = await ApiClient.GetJsonAsync<ContactCompanyRequestJson>(
				HttpMethod.Post,
				url,
				Contact);
			if (json?.ClientCompany is ContactCompanyJson person)
				if (person.ModifiedUser != default)
					ret = person;
			return ret;
		}

		public async Task<bool> DeleteAsync(
			ContactSummaryJson Contact)
		{
			var ret = false;
			// A null contact, or a type other than Person or Company, sends no request and returns
			// false.
			if (Contact?.ContactType == PersonOrCompanyType.Person)
				ret = await DeletePersonAsync(Contact?.Id);
			else if (Contact?.ContactType == PersonOrCompanyType.Company)
				ret = await DeleteCompanyAsync(Contact?.Id);
			return ret;
		}
		public Task<bool> DeleteAsync(ContactPersonJson Contact)
		{
			return DeletePersonAsync(Contact?.PersonId);
		}
		public Task<bool> DeleteAsync(ContactCompanyJson Contact)
		{
			return DeleteCompanyAsync(Contact?.CompanyId);
		}

		public async Task<bool> DeletePersonAsync(
			long? Id)
		{
			var ret = false;
			// Only a null Id is rejected here, because default for long? is null. In that case the
			// request is skipped and false is returned.
			if (Id != default)
			{
				var url = AbsoluteUri($"{Uri_Contact_Contact_Delete}{Id}");
				var str = await ApiClient.GetJsonAsync<string>(
					HttpMethod.Delete,
					url);
				// Success is reported only when the Equals check of the response text against the
				// quoted OPERATION SUCCESS marker passes. Any other reply gives false.
				if (str.AsText().Equals(new[] { @"""OPERATION SUCCESS""" }))
					ret = true;
			}
			return ret;
		}
		public async Task<bool> DeleteCompanyAsync(
			long? Id)
		{
			var ret = false;
			if (Id != default)
			{
				var url = AbsoluteUri($"{Uri_Contact_Contact_Delete2}{Id}");
				var str = await ApiClient.GetJsonAsync<string>(
					HttpMethod.Delete,
					url);
				if (str.AsText().Equals(new[] { @"""OPERATION SUCCESS""" }))
					ret = true;
			}
			return ret;
		}

		public async Task<ContactBaseJson?> GetAsync(
			ContactSummaryJson Contact)
		{
			ContactBaseJson? ret = default;
			if (Contact != default)
			{
				if (Contact.ContactType == PersonOrCompanyType.Person)
					ret = await GetPersonAsync(
						Contact.Id);
				else if (Contact.ContactType == PersonOrCompanyType.Company)
					ret = await GetCompanyAsync(
						Contact.Id);
			}
			return ret;
		}

		public async Task<ContactPersonJson?> GetPersonAsync(
			long? Id,
			CancellationToken Token = default)
		{
			ContactPersonJson? ret = default;
			if (Id != default)
			{
				// The company lookup below differs only in its prefix. Both append the same
				// default suffix after the id.
				var url = AbsoluteUri($"{Uri_Contact_Contact_ClientList}{Id}{Uri_Contact_Contact_ClientList_Default}");
				var json = await ApiClient.GetUriAsync<ContactPersonRequestJson>(
					url,
					Token);
				if (json?.ClientPerson is ContactPersonJson person)
					if (person.ModifiedUser != default)
						ret = person;
			}
			return ret;
		}

		public async Task<ContactCompanyJson?> GetCompanyAsync(
			long? Id,
			CancellationToken Token = default)
		{
			ContactCompanyJson? ret = default;
			if (Id != default)
			{
				var url = AbsoluteUri($"{Uri_Contact_Contact_ClientList2}{Id}{Uri_Contact_Contact_ClientList_Default}");
				var json = await ApiClient.GetUriAsync<ContactCompanyRequestJson>(
					url,
					Token);
				if (json?.ClientCompany is ContactCompanyJson person)
					if (person.ModifiedUser != default)
						ret = person;
			}
			return ret;
		}
	}
}
