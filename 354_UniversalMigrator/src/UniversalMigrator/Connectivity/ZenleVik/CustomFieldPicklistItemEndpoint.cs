/*
 * Reads and creates picklist options of one custom field definition, keyed by string ids, under a
 * path built from CustomFieldDefinitionId. An insert posts the request but reads back an array of
 * options instead of a single one. It sorts that array by Updated_At and returns only the last
 * item, the one updated most recently. Each option is customized so a blank Id falls back to Key
 * and its definition reference points at this instance's definition.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class CustomFieldPicklistItemEndpoint : Endpoint<string, CustomFieldDefinitionPicklistOptionJson>
	{
		public required long CustomFieldDefinitionId { get; init; }

		protected override string BaseUriFragment() => $"{a.ay.xc()}{CustomFieldDefinitionId}{a.ay.xd()}";

		public override async Task<ResponseJson<CustomFieldDefinitionPicklistOptionJson>?> InsertResponseAsync(
			object Request, bool? ThrowOnException = null, CancellationToken Token = default)
		{
			var uri = InsertUriFragment(Request);
			var parameters = DefaultParameters();

			// The response is read as an array of options, not as the single option the return
			// type carries.
			var ret = await ApiClient.SendResponseAsync<ImmutableArray<CustomFieldDefinitionPicklistOptionJson>?>(
				ApiClient.DefaultSender, HttpMethod.Post, uri, parameters, Request, ThrowOnException, Token);

			// Sorting happens only when data is present; a null Data is passed on untouched.
			if (ret?.Data is { } data)
			{
				ret = ret with
				{
					Data = data.OrderBy(x => x.Updated_At).ToImmutableArray()
				};
			}

			// The response-level Customize runs on the sorted array before one item is picked.
			ret = Customize(ret);

			// A null response stays null; otherwise Errors and Meta are kept and Data becomes the
			// last sorted item, e.g. options updated at times 1, 3, 2 yield the one at 3, while an
			// empty array yields null Data.
			return ret == null ? null : new()
			{
				Errors = ret.Errors,
				Meta = ret.Meta,
				Data = ret.Data?.LastOrDefault()
			};
		}

		protected override CustomFieldDefinitionPicklistOptionJson Customize(CustomFieldDefinitionPicklistOptionJson Input)
		{
			var ret = base.Customize(Input);

			// Uses Id when it is not blank, otherwise Key; e.g. Id null and Key "k" gives "k".
			var id = new[] {ret.Id, ret.Key}.WhereIsNotBlank().Coalesce();

			// Any definition reference from the API is replaced with CustomFieldDefinitionId.
			ret = ret with {Id = id, CustomFieldDefinition = new() {Id = CustomFieldDefinitionId}};

			return ret;
		}
	}
}
