using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public static class IdPropertyExtensions
{
	/// <summary>
	/// Adds an id reference: the id goes under "id" in an object named after the property without
	/// its "_id" ending, e.g. ("matter") and (nameof(Matter_Id)) both give "matter": { "id": … }.
	/// An absent id adds nothing; a present null gives { "id": null }.
	/// </summary>
	public static ExpandoObject AddIdProperty<T>(this ExpandoObject This, Optional<T> Value, string Name) =>
		This.AddProperty(Value, IdName(Name));

	/// <summary>
	/// As <see cref="AddIdProperty{T}"/>, but a present null id is sent as an empty string
	/// ({ "id": "" }), which clears the reference.
	/// </summary>
	public static ExpandoObject AddIdPropertyNullIsString<T>(this ExpandoObject This, Optional<T> Value, string Name) =>
		This.AddProperty(Value, IdName(Name), x => x is null ? "" : (object)x);

	private static string IdName(string Name) => $"{(Name.EndsWith("_id", StringComparison.OrdinalIgnoreCase) ? Name[..^3] : Name)}.id";
}
