/*
 * Lists seven communication kinds coded zero to six; zero, the enum default, is plain Unknown.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

enum CommunicationType
{
    Unknown = 0,
    UnknownB = 1,
    UnknownE = 2,
    UnknownN = 3,
    UnknownP = 4,
    UnknownR = 5,
    UnknownT = 6,
}
