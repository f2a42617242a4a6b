/*
 * Declares the record shapes for annotations and custom field values, and the enum of annotation
 * kinds. Annotation members are read-only getters, except Content_Bitmap, which can only be set
 * during initialization. Custom field values hold text and bytes, and a number and a date that can
 * each be null.
 */
namespace UniversalMigrator.Extract.LaserFiche.Legacy;

using System;

internal interface IAnnotation
{
	long ItemId { get; }
	AnnotationKind Kind { get; }
	string Created_By { get; }
	DateTime Created_At { get; }
	DateTime Updated_At { get; }
	string Comment { get; }
	long Position_1 { get; }
	long Position_2 { get; }
	long Position_3 { get; }
	long Position_4 { get; }
	long Position_5 { get; }
	long Position_6 { get; }
	long Rotation { get; }
	long Color_1 { get; }
	long Color_2 { get; }
	long Color_3 { get; }
	long Thickness { get; }
	long Opacity { get; }
	long StampId { get; }
	byte[] Content_Bitmap { init; }
	string Content_Text { get; }
	long Content_Text_Size { get; }
	long ZOrder { get; }
	long AnnotationReasonId { get; }
}

/// <summary>
/// Each name's suffix is one below its value: Unknown_00 is 1 and Unknown_20 is 21. Plain Unknown
/// is 0, which is the default for an unset kind.
/// </summary>
internal enum AnnotationKind
{
	Unknown = 0,
	Unknown_00 = 01,
	Unknown_01 = 02,
	Unknown_02 = 03,
	Unknown_03 = 04,
	Unknown_04 = 05,
	Unknown_05 = 06,
	Unknown_06 = 07,
	Unknown_07 = 08,
	Unknown_08 = 09,
	Unknown_09 = 10,
	Unknown_10 = 11,
	Unknown_11 = 12,
	Unknown_12 = 13,
	Unknown_13 = 14,
	Unknown_14 = 15,
	Unknown_15 = 16,
	Unknown_16 = 17,
	Unknown_17 = 18,
	Unknown_18 = 19,
	Unknown_19 = 20,
	Unknown_20 = 21,
}

internal interface ICustomFieldValue
{
	string StringValue { get; }
	double ? NumberValue { get; }
	DateTime ? DateValue { get; }
	byte[] ByteValue { get; }
}
