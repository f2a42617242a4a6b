/*
 * Wraps a dictionary so a whole aggregate travels as one JSON text: ToString serializes with the
 * default configured serializer, TryParse deserializes back into the concrete TSelf, and the Id is
 * that same JSON. Parse throws InvalidOperationException wherever TryParse returns false.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public abstract class AggregateResult<TSelf, TKey, TValue> : Dictionary<TKey, TValue>, IParsable<TSelf>, IHasId<string>
    where TSelf : AggregateResult<TSelf, TKey, TValue>
{
    string IHasId<string>.Id => ToString()!;
    public static TSelf Parse(string s, IFormatProvider? provider) => !TryParse(s, provider, out TSelf? Response) ? throw new InvalidOperationException() : Response;
    public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out TSelf result)
    {
        // Any exception from deserializing, including one raised for a null input, is swallowed,
        // and a null deserialized result also counts as failure, so false leaves result null.
        bool Response = false;
        result = null;
        try
        {
            TSelf? Deserialized = ConfiguredJsonSerializers.Default.Deserialize<TSelf>(s!);
            if (Deserialized is not null)
            {
                result = Deserialized;
                Response = true;
            }
        }
        catch (Exception Exception)
        {
            Exception.Ignore();
        }
        return Response;
    }
    public override string ToString() => ConfiguredJsonSerializers.Default.Serialize(this);
}
