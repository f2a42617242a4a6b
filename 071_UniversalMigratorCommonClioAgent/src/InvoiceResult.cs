/*
 * Records what an invoice resolved to, either an activity id or a bill id, as an immutable record
 * that round-trips through JSON with the shared default serializer. The factories set one id and
 * leave the other null, and the With methods go through Set, which fills one id and clears the
 * other. The JSON text from ToString doubles as the identity, and Parse throws when TryParse
 * cannot read the text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Common.Clio.Agents;

public record InvoiceResult : DisplayRecord, 
    IHasId<string>,
    IParsable<InvoiceResult>
{
    public long? ActivityId { get; init; }
    public long? BillId { get; init; }

    /// <summary>
    /// Only builds the exception; callers decide whether to throw it.
    /// </summary>
    public static Exception InvoiceMustBeActivity()
    {
        return new InvalidOperationException("A Bill (or Client) is required for every invoice, but is not required when posting an Activity (and no longer referenced by Bill Communication data).");
    }

    public static InvoiceResult FromBillId(long BillId) => new()
    {
        BillId = BillId,
    };

    public static InvoiceResult FromActivityId(long ActivityId) => new()
    {
        ActivityId = ActivityId
    };

    public InvoiceResult WithActivityId(long ActivityId)
        => Set(ActivityId: ActivityId, BillId: null);

    public InvoiceResult WithBillId(long BillId)
        => Set(ActivityId: null, BillId: BillId);

    /// <summary>
    /// Copies this record with both ids replaced, so FromBillId(5).WithActivityId(7) yields
    /// ActivityId 7 and BillId null.
    /// </summary>
    InvoiceResult Set(long? ActivityId, long? BillId) => this with
	{
		ActivityId = ActivityId,
		BillId = BillId,
	};

    string IHasId<string>.Id => ToString();

    public static InvoiceResult Parse(string s, IFormatProvider provider)
    {
        if (TryParse(s, provider, out var result))
        {
            return result;
        }

		throw new InvalidOperationException();
	}

	/// <summary>
	/// Deserialization exceptions are swallowed and reported as false, as is a null result.
	/// </summary>
	public static bool TryParse
	(
		[NotNullWhen(returnValue: true)] string s,
		IFormatProvider provider,
		[MaybeNullWhen(returnValue: false)] out InvoiceResult result
	)
	{
		bool ret = false;
		result = null;

		try
		{
            if (System.Text.Json.ConfiguredJsonSerializers.Default.Deserialize<InvoiceResult>(s) is { } parsed)
            {
                result = parsed;
				ret = true;
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}

		return ret;
	}

    public override string ToString() 
        => System.Text.Json.ConfiguredJsonSerializers.Default.Serialize(this);

    /// <summary>
    /// Both ids print after any base output; a null id prints as an empty value.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(ActivityId));
        builder.Append(" = ");
        builder.Append(ActivityId.ToString());
        builder.Append(", ");
        builder.Append(nameof(BillId));
        builder.Append(" = ");
        builder.Append(BillId.ToString());

        return true;
    }
}
