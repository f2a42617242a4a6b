/*
 * Option set kinds, numbered from 0, so Unknown is the default value.
 */
using System;

namespace UniversalMigrator.Connectivity.DynamicsBase
{
    public enum OptionSetDefinitionJsonOptionSetType
    {
        Unknown,
        Boolean,
        Picklist,
        Status,
    }
}
