namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Flat fee activities map into FeeActivityJson, read from "flat_fee_activities".
/// </summary>
public class FlatFeeActivityEndpoint()
	: JsonEndpoint<FeeActivityJson>
{
	protected override string GetFragment() => "flat_fee_activities";
}
