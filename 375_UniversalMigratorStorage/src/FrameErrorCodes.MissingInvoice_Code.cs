/*
 * Holds the error code string for the MissingInvoice condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingInvoice_Code => @"P';V()TatPhenbil<MerknTqMyKesKhokGipNomKhokOnSkan";
}
