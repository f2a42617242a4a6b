/*
 * Base for matter-like search endpoints with long ids, adding a plain-text copy of each item's
 * HTML description.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public abstract class MatterEndpointBase<TJson>
	: SearchEndpoint<long, TJson>
	where TJson : MatterJsonBase
{
	protected virtual TJson CustomizeItem(TJson Input) => Input is null ? Input : (TJson)((MatterJsonBase)Input with
	{
		Description_Parsed = HtmlAgilityPack.Convert.FromHtmlToTxt(Input.Description),
	});
}
