/*
 * Describes a webhook registration with target Url, watched Fields, model, status, optional expiry
 * and owning user, and places several of these into the debugger display slots.
 */
using System;

namespace CYNOVIA.Clio.Entities.Json;

public record WebHookJson : JsonBase<long, WebHookJson>
{
	public string                                     Url               { get; init; }
	public string                                     Fields            { get; init; }
	public string                                     Shared_Secret     { get; init; }
	/// <summary>
	/// Null when no expiry is set, unlike the non-nullable Created_At and Updated_At from the base.
	/// </summary>
	public DateTimeOffset?                            Expires_At        { get; init; }
	public WebHookModel                               Model             { get; init; }
	public WebHookStatus                              Status            { get; init; }
	public IdReferenceJson<long, UserJson> User { get; init; }
	public override     DisplayBuilder        GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// After the base entries, the chain puts Model in the type slot, Status in the prefix, Url
		// in the data and Fields in the postfix.
		return base.GetDebuggerDisplayBuilder(Builder)
		           .Type.Add(Model)
		           .Prefix.Add(Status)
		           .Data.Add(Url)
		           .Postfix.Add(Fields);
	}
}
