/*
 * Holds the default code that MissingAttorneyException passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingAttorney_Code => @"P';V()TatPhenTaiwKesKhokGipNomKhokOnSkan";
}
