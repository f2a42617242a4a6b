/*
 * Record that pairs a rate table with its rate rule list.
 */
using UniversalMigrator.Extract.TimeSlips.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal record class RateClassAgentData(RateTable RateLevel, RateRuleList RateRules) : DisplayRecord;
