/*
 * Supplies the output localizer with one friendly type name, labeling UserAgent output as users.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.MFiles.Agents;

namespace UniversalMigrator.Extract.MFiles;

internal class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string> { { typeof(UserAgent), """users""" } };
}
