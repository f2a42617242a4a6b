/*
 * Turns async streams of paged JSON into either one array per page or a flat stream of items, and
 * builds request bodies as ExpandoObjects that put content under a named field, converting nested
 * custom content first.
 */
using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace CYNOVIA.FenviRex;


public static class EndpointExtensions
{
	public static async IAsyncEnumerable<ImmutableArray<TJson>> AsPageItemsAsync<TJson>(
		this IAsyncEnumerable<PageJson<TJson>> This)
	{
		// Pages that are null or have null Data are skipped rather than yielded as empty arrays.
		await foreach (var i in This.DefaultAwait())
			if (i?.Data is { } Data)
				yield return Data;
	}

	public static async IAsyncEnumerable<TJson> AsItemsAsync<TJson>(
		this IAsyncEnumerable<PageJson<TJson>> This)
	{
		// Unlike AsPageItemsAsync, the items of every page are flattened into one stream.
		await foreach (var i in This.DefaultAwait())
			foreach (var j in (i?.Data).EmptyIfNull<TJson>())
				yield return j;
	}
}


public abstract class RequestBase : DisplayClass, ICustomContent<System.Dynamic.ExpandoObject>
{
	protected abstract object GetNextContent();

	object ICustomContent<System.Dynamic.ExpandoObject>.GetNextContent() => GetNextContent();

	protected static string StringValue<T>(T Value) => $"{Value}";
	/// <summary>
	/// Null counts as false, so BoolValue(null) gives "F".
	/// </summary>
	protected static string BoolValue(bool? Value) => (Value ?? false) ? "T" : "F";

	public static System.Dynamic.ExpandoObject Wrap(string FieldName, object Content)
	=> CustomContent.GetContent<System.Dynamic.ExpandoObject>(new RequestData { FieldName = FieldName, Content = Content });
}


public class RequestData : RequestBase
{
	/// <summary>
	/// This placeholder is the field name when the initializer sets none.
	/// </summary>
	public string FieldName { get; init; } = "____";

	public object Content { get; init; }

	protected override object GetNextContent()
	{
		// If GetContent returns null, the raw Content object is wrapped instead.
		var c = CustomContent.GetContent<System.Dynamic.ExpandoObject>(Content) ?? Content;

		return new System.Dynamic.ExpandoObject()
			.AddProperty(c, FieldName);
	}
}
