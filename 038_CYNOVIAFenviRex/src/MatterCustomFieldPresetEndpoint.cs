/*
 * Binds the preset request and JSON record to the datacollectionfielddropdownchoices REST
 * fragment.
 */
namespace CYNOVIA.FenviRex;

public class MatterCustomFieldPresetEndpoint : Endpoint<MatterCustomFieldPresetRequest, string, MatterCustomFieldPresetJson>
{
    public override string Fragment => "rest/datacollectionfielddropdownchoices";
}
