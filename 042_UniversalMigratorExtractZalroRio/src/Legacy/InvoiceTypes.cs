/*
 * Maps a legacy text code to an InvoiceTypeOption.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

static class InvoiceTypes
{
    public static InvoiceTypeOption Parse(string Input)
    {
        InvoiceTypeOption Output = InvoiceTypeOption.Unknown;

        if (Input is not null)
        {
            // The string switch is ordinal and case-sensitive, so "AR" gives AR but "ar" gives
            // Unknown.
            Output = Input switch
            {
                "AR" => InvoiceTypeOption.AR,
                "AP" => InvoiceTypeOption.AP,
                _ => InvoiceTypeOption.Unknown,
            };
        }

        return Output;
    }
}
