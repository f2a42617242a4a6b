/*
 * Maps legacy invoice type text and numeric sub-type codes to the InvoiceType and InvoiceSubType
 * enums, with Unknown as the fallback for values that match nothing.
 */
using System;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal static class InvoiceTypes
{

    /// <summary>
    /// Upper-cases the input first, so Input must not be null. typeG and typeK map to Unknown_G and
    /// Unknown_K, which stay distinct from the fallback Unknown.
    /// </summary>
    public static InvoiceType Parse(String Input) => Input.ToUpperInvariant() switch
    {
        Constants.bill        => InvoiceType.Bill,
        Constants.dispursement => InvoiceType.Dispursement,
        Constants.discount    => InvoiceType.Discount,
        Constants.typeG       => InvoiceType.Unknown_G,
        Constants.typeK       => InvoiceType.Unknown_K,
        Constants.payment     => InvoiceType.Payment,
        _                     => InvoiceType.Unknown
    };

}

internal static class InvoiceSubTypes
{

    /// <summary>
    /// 1 and 2 map to Unknown_1 and Unknown_2; 0 and every other number give Unknown.
    /// </summary>
    public static InvoiceSubType Parse(Int64 Input) => Input switch
    {
        1  => InvoiceSubType.Unknown_1,
        2  => InvoiceSubType.Unknown_2,
        _  => InvoiceSubType.Unknown
    };

}
