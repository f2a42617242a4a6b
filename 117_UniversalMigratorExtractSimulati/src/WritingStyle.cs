/*
 * Lists five writing styles with fixed values, so NormalSentences, at zero, is the default.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public enum WritingStyle
{
    NormalSentences = 0,
    FormalSentences = 1,
    ShortSentences = 2,
    ShortHand = 3,
    PlainLanguage = 4,
}
