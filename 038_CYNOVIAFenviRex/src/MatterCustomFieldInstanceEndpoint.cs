/*
 * Binds the field instance request and JSON record to the datacollectionrecordvalues REST
 * fragment.
 */
namespace CYNOVIA.FenviRex;

public class MatterCustomFieldInstanceEndpoint : Endpoint<MatterCustomFieldInstanceRequest, string, MatterCustomFieldInstanceJson>
{
    public override string Fragment => "rest/datacollectionrecordvalues";
}
