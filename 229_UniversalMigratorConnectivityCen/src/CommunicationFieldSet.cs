/*
 * Holds the fields of one communication, such as its sender, recipients, bodies and dates, as an
 * immutable record that is generic over field and option types. ToList returns the inherited
 * FieldSet entries followed by this record's fifteen TField properties in declaration order. This
 * record declares no TOption properties of its own.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record CommunicationFieldSet<TField, TOption> : FieldSet<TField, TOption>
{
    public required TField Contact { get; init; }

    public required TField Matter { get; init; }

    public required TField IsMsg { get; init; }

    public required TField FromName { get; init; }

    public required TField FromAddress { get; init; }

    public required TField To { get; init; }

    public required TField CC { get; init; }

    public required TField BCC { get; init; }

    public required TField Subject { get; init; }

    public required TField BodyHtml { get; init; }

    public required TField BodyText { get; init; }

    public required TField Direction { get; init; }

    public required TField DateSent { get; init; }

    public required TField DateReceived { get; init; }

    public required TField DateFiled { get; init; }

    public override List<TField> ToList()
    {
        // The base entries come first, so Contact lands at index base.ToList().Count and DateFiled
        // lands fourteen places after it. Reordering these lines changes which position each field
        // occupies.
        List<TField> _ =
        [
            .. base.ToList(),
            this.Contact,
            this.Matter,
            this.IsMsg,
            this.FromName,
            this.FromAddress,
            this.To,
            this.CC,
            this.BCC,
            this.Subject,
            this.BodyHtml,
            this.BodyText,
            this.Direction,
            this.DateSent,
            this.DateReceived,
            this.DateFiled
        ];

        return _;
    }
}
