/*
 * Names web address kinds; implicit values run from 0 to 2, with Unknown first.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

enum WebAddressType
{
    Unknown,
    Email,
    Website
}
