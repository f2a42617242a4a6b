/*
 * Binds the blob endpoint to the annotation table and fixes its blob payload type, leaving record
 * and client types open.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class AnnotationEndpointBase<TDefaultJson, TApiClient> : BlobEndpointBase<TDefaultJson, TApiClient, AnnotationBlobJson>
	where TDefaultJson : DisplayRecord, new()
	where TApiClient : ApiClientBase
{
	public AnnotationEndpointBase() : base(EndpointTablesBase.Annotation) { }
}
