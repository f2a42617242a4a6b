using System;
using System.CodeDom.Compiler;
using System.Linq;

#nullable enable
namespace UniversalMigrator.Connectivity.Zoho;

[GeneratedCode("ApiClientGenerator", "1.0")]
public static class IApiMethodContainerExtensions
{
	public static PageEndpoint<TJson> ListEndpoint<TJson>(this IApiMethodContainer This) =>
		(This?.Endpoints).EmptyIfNull().OfType<PageEndpoint<TJson>>().First();

	public static GetEndpoint<TJson> GetEndpoint<TJson>(this IApiMethodContainer This) =>
		(This?.Endpoints).EmptyIfNull().OfType<GetEndpoint<TJson>>().First();

	public static Func<TResult> AsMethodEndpoint<TResult>(this ApiMethodContainer This, Func<TResult> Value) => Value;

	public static Func<string,TResult> AsMethodEndpoint<TResult>(this ApiMethodContainer This, Func<string,TResult> Value) => Value;
}
