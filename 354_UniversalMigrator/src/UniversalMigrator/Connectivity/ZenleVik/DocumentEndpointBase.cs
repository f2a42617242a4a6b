/*
 * Abstract base for the document endpoints, fixing long keys, DocumentFileJson results and the
 * document base fragment.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public abstract class DocumentEndpointBase : Endpoint<long, DocumentFileJson>
	{
		protected override string BaseUriFragment() => a.ay.xe();
	}
}
