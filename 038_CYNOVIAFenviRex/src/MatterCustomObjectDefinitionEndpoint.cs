/*
 * Binds the object definition request and JSON record to the datacollections fragment, with long
 * as the second type argument.
 */
namespace CYNOVIA.FenviRex;

public class MatterCustomObjectDefinitionEndpoint : Endpoint<MatterCustomObjectDefinitionRequest, long, MatterCustomObjectDefinitionJson>
{
    public override string Fragment => "rest/datacollections";
}
