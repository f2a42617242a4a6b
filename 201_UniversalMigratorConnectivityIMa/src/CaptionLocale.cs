/*
 * Caption locales as numeric Windows locale identifiers; Unknown is zero.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public enum CaptionLocale
{
    Unknown = 0,
    en_US = 1033,
    es_ES = 3082,
    pt_BR = 1046,
    de_DE = 1031,
    fr_FR = 1036,
    fr_CA = 3084,
    zh_CN = 2052,
    ja_JP = 1041
}
