using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;

#nullable enable
namespace UniversalMigrator.Connectivity.Zoho;

[GeneratedCode("ApiClientGenerator", "1.0")]
public abstract class ApiMethodContainer : DisplayClass, IApiMethodContainer
{
	public ApiClient ApiClient { get; }

	public ImmutableArray<object> Endpoints { get; }

	protected ApiMethodContainer(ApiClient ApiClient)
	{
		this.ApiClient = ApiClient;
		Endpoints = ImmutableCollectionsMarshal.AsImmutableArray(CollectEndpoints().ToArray());
	}

	protected virtual IEnumerable<object> CollectEndpoints()
	{
		yield break;
	}
}
