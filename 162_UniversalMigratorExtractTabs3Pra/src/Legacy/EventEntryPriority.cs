/*
 * Ranks event priority one to nine in low, normal and high bands of three; zero is unknown.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

enum EventEntryPriority
{
    Unknown = 0,
    Low_1 = 1,
    Low_2 =2,
    Low_3 =3,
    Normal_4 =4,
    Normal_5 =5,
    Normal_6 =6,
    High_7 = 7,
    High_8 =8,
    High_9 = 9,
}
