/*
 * Dictionary of rate class records keyed by string, filled from RateClassApiQuery.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class RateClassApiCache : AsyncDictionary<string, RateClassJson, RateClassJson>.FromQuery<RateClassApiQuery> {
}
