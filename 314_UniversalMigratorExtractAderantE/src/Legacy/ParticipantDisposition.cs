/*
 * Eight participant dispositions numbered 0 to 7; zero, the default value, is Unknown.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal enum ParticipantDisposition
{
    Unknown = 0,

    Adverse = 1,

    PotentiallyAdverse = 2,

    Allied = 3,

    Client = 4,

    Friendly = 5,

    Neutral = 6,

    Related = 7,
}
