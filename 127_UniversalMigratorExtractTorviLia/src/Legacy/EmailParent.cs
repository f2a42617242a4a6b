/*
 * Codes an email's parent record type; codes four through eight have placeholder names.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy;

enum EmailParent
{
    Unknown = 0,
    Attorney = 1,
    Client = 2,
    ContactVendor = 3,
    Unknown_1 = 4,
    Unknown_2 = 5,
    Unknown_3 = 6,
    Unknown_4 = 7,
    Unknown_5 = 8
}
