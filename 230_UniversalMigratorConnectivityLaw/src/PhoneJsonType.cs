/*
 * Names eight phone kinds numbered 1 to 8; zero, the default, is Unknown.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public enum PhoneJsonType {
    Unknown = default,
    Work = 1,
    Home = 2,
    Fax = 3,
    Mobile = 4,
    Pager = 5,
    Skype = 6,
    Business = 7,
    Other = 8
}
