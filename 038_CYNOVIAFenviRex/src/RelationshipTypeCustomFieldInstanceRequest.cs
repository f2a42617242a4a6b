/*
 * Request type whose content is always a new, empty ExpandoObject.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.FenviRex;

public class RelationshipTypeCustomFieldInstanceRequest
	: RequestBase
{
	protected override dynamic? GetNextContent()
	{
		return new ExpandoObject();
	}
}
