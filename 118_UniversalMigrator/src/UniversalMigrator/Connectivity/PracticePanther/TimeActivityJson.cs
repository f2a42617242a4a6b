/*
 * Extends ActivityJson with an item reference, hours and rate for a time entry, and prints them
 * after the inherited members as "TimeActivityJson { ... }".
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

[System.Serializable]
public record TimeActivityJson : ActivityJson
{
	public ItemReferenceJson? Item_Ref { get; init; }
	public decimal Hours { get; init; }
	public decimal Rate { get; init; }
	
    public override string ToString()
    {
		var builder = new System.Text.StringBuilder();
		builder.Append($"{nameof(TimeActivityJson)} {{");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append($"{nameof(Item_Ref)} = ");
		builder.Append((object?)Item_Ref);
		builder.Append($", {nameof(Hours)} = ");
		// Decimal formatting follows the current culture, so the decimal separator in Hours and
		// Rate depends on where the text is produced.
		builder.Append(Hours.ToString());
		builder.Append($", {nameof(Rate)} = ");
		builder.Append(Rate.ToString());
		return true;
    }
}
