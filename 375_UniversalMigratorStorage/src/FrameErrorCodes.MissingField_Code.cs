/*
 * Holds the error code string for the MissingField reference condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingField_Code => @"P';V()TatPhenPetit@kesKhokMeiqBlongTgangKesSapKhokGipNomKhokOnSkan";
}
