using System;

namespace UniversalMigrator.Extract.Galnonix;

/// <summary>
/// Marks the assembly whose extract engine, options and localizer are to be made from its agents.
/// The tool that read the mark is not in this repository: the engine, options and localizer
/// stand written out beside it.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
internal sealed class GenerateExtractApiAttribute : Attribute
{
}
