// The text of these tables (the cabinet attribute names of the schemas, the default cabinet and its id
// prefix, and message lines) is not in this repository: each constant gives its own name.

namespace UniversalMigrator.Common.NetDocuments.Agents;

/// <summary>
/// Each text is the identifier character for character, mixed case and double underscores included,
/// so an ordinal comparison treats x00ed here and x00ED in CommonSchemaConstants as different.
/// </summary>
internal static class ClientSchemaWithContactConstants
{
	public const string aattr_sys_clientsys_x0049_x00ed__39 = nameof(aattr_sys_clientsys_x0049_x00ed__39);
	public const string aattr_sys_clientsys_x00E1_x00E1__39 = nameof(aattr_sys_clientsys_x00E1_x00E1__39);
}

/// <summary>
/// Several identifiers here extend another one with a suffix, such as aattr_sys_commonattr7_1 after
/// aattr_sys_commonattr7 or the __3912 forms after __39, so a prefix test on the shorter text also
/// matches the longer one.
/// </summary>
internal static class CommonSchemaConstants
{
	public const string aattr_sys_commonSys_x00E1_x00E1__39 = nameof(aattr_sys_commonSys_x00E1_x00E1__39);
	public const string aattr_sys_commonSys_x00E1_x00E1__3912 = nameof(aattr_sys_commonSys_x00E1_x00E1__3912);
	public const string aattr_sys_commonSys_x00ED__39 = nameof(aattr_sys_commonSys_x00ED__39);
	public const string aattr_sys_commonSys_x00ED__3910 = nameof(aattr_sys_commonSys_x00ED__3910);
	public const string aattr_sys_commonSys_x00ED__3911 = nameof(aattr_sys_commonSys_x00ED__3911);
	public const string aattr_sys_commonSys_x00ED__3912 = nameof(aattr_sys_commonSys_x00ED__3912);
	public const string aattr_sys_commonSys_x00ED__395 = nameof(aattr_sys_commonSys_x00ED__395);
	public const string aattr_sys_commonSys_x00F2_x00F2__39 = nameof(aattr_sys_commonSys_x00F2_x00F2__39);
	public const string aattr_sys_commonSys_x00F2_x00F2__3912 = nameof(aattr_sys_commonSys_x00F2_x00F2__3912);
	public const string aattr_sys_commonattr1 = nameof(aattr_sys_commonattr1);
	public const string aattr_sys_commonattr2 = nameof(aattr_sys_commonattr2);
	public const string aattr_sys_commonattr3 = nameof(aattr_sys_commonattr3);
	public const string aattr_sys_commonattr4 = nameof(aattr_sys_commonattr4);
	public const string aattr_sys_commonattr5 = nameof(aattr_sys_commonattr5);
	public const string aattr_sys_commonattr6 = nameof(aattr_sys_commonattr6);
	public const string aattr_sys_commonattr7 = nameof(aattr_sys_commonattr7);
	public const string aattr_sys_commonattr7_1 = nameof(aattr_sys_commonattr7_1);
	public const string aattr_sys_commonattr8 = nameof(aattr_sys_commonattr8);
	public const string aattr_sys_commonattr8_1 = nameof(aattr_sys_commonattr8_1);
}

/// <summary>
/// Like every identifier, this text holds only letters, digits and underscores.
/// </summary>
internal static class MarshalConstants
{
	public const string aattr_sys_marshalUnverified_x0020_Re_x002d_Index_x0020_Comment = nameof(aattr_sys_marshalUnverified_x0020_Re_x002d_Index_x0020_Comment);
}

/// <summary>
/// Both matter constants share the aattr_sys_ start of the other schema classes; the class a
/// constant sits in is not part of its text.
/// </summary>
internal static class MatterSchemaConstants
{
	public const string aattr_sys_matterSys_x00E1_x00E1__39 = nameof(aattr_sys_matterSys_x00E1_x00E1__39);
	public const string aattr_sys_matterattr1 = nameof(aattr_sys_matterattr1);
}

/// <summary>
/// SUCCESSFUL_MIGRATION is 20 characters: upper-case letters and one underscore.
/// </summary>
internal static class NexusFormattingConstants
{
	public const string SUCCESSFUL_MIGRATION = nameof(SUCCESSFUL_MIGRATION);
}

/// <summary>
/// The text of CabinetId is the first nine characters of CabinetIdPrefix, so a prefix or contains
/// test for CabinetId also matches the prefix constant.
/// </summary>
internal static class Defaults
{
	public const string CabinetId = nameof(CabinetId);
	public const string CabinetIdPrefix = nameof(CabinetIdPrefix);
}
