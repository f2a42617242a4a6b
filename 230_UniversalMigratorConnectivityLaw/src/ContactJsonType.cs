/*
 * Names person and company contacts; an unset value, zero, reads as Unknown.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public enum ContactJsonType {
    Unknown = default,
    Person = 1,
    Company = 2
}
