/*
 * Binds MatterCustomFieldDefinitionRequest, string keys and MatterCustomFieldDefinitionJson to the
 * Endpoint base, with the path fragment rest/datacollectionfields.
 */
using System.Dynamic;
using System.Text.Json;
using Nito.AsyncEx;

namespace CYNOVIA.FenviRex;

public class MatterCustomFieldDefinitionEndpoint
	: Endpoint<MatterCustomFieldDefinitionRequest, string, MatterCustomFieldDefinitionJson>
	{

	public override string Fragment => "rest/datacollectionfields";

	}
