/*
 * Declares a practice-area query whose behaviour comes wholly from ApiQuery<PracticeAreaJson>.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class PracticeAreaApiQuery : ApiQuery<PracticeAreaJson> { }
}
