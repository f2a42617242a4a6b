/*
 * Applies one StringOperation to each listed string field of the current PathExtractorContext,
 * using a single value drawn from Values, and returns a copied context holding the new strings.
 * Invoke leaves the incoming context untouched and reports no change by returning null.
 */
namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Creates or modifies string fields and their value.
/// </summary>
public record ModifyStringFieldExtractorAction : ExtractorAction
{
    /// <summary>
    /// With the default state of no fields and the Ignore operation, Invoke returns null whatever
    /// Values yields.
    /// </summary>
    private readonly ImmutableList<StringFieldName> ck = [];
    private readonly StringOperation cl = StringOperations.Ignore;
    private readonly ImmutableList<StringValueSource> cm = [];

    public ImmutableList<StringFieldName> Fields { get => ck; init => ck = value; }
    public StringOperation Operation { get => cl; init => cl = value; }
    public ImmutableList<StringValueSource> Values { get => cm; init => cm = value; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Add(Operation).Data.Add(Fields);

    public override ExtractorActionResult? Invoke(ExtractorActionContext Context)
    {
        var result = default(ExtractorActionResult);

        if (Values.GetValidValue(Context) is { } modify)
        {
            var strings = new Dictionary<StringFieldName, string>();

            // Each old value is read from the incoming context, not from strings, so a field
            // listed twice gets the same result once rather than having the operation applied
            // twice.
            foreach (var field in Fields)
            {
                var value_old = Context.Context.GetField(field);
                var value_new = Operation.ModifyValue(value_old, modify);
                strings[field] = value_new!;
            }

            if (strings.Any())
            {
                // SetItems adds or replaces only the changed keys, and every other string value
                // carries over.
                var context = Context.Context with
                {
                    StringValues = Context.Context.StringValues.SetItems(strings),
                };

                result = new()
                {
                    NewContext = context,
                };
            }
        }

        return result;
    }

    public ModifyStringFieldExtractorAction()
    {
    }
    protected ModifyStringFieldExtractorAction(ModifyStringFieldExtractorAction original) : base(original)
    {
        // immutable
        this.Fields = original.Fields;
        this.Operation = original.Operation;
        this.Values = original.Values;
    }
}
