/*
 * Exposes a file author's Computer, a type from the Data namespace, and whether that author is a
 * judge.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public interface IFileAuthor
{
    Computer Computer { get; }
    bool IsJudge { get; }
}
