using UniversalMigrator;
using UniversalMigrator.Content;
using UniversalMigrator.Storage;
using UniversalMigrator.Content.Format;
using UniversalMigrator.Execution;
using UniversalMigrator.Expressions;
using UniversalMigrator.Directives;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.ReportingBuilder.Reporting;
using UniversalMigrator.ReportingBuilder.Insights;
using UniversalMigrator.ReportingBuilder.Logging;
using UniversalMigrator.Agents;
using UniversalMigrator.Localisation;
using UniversalMigrator.Parsers;
using UniversalMigrator.Data;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Dynamic;
using System.Linq.Expressions;
using UniversalMigrator.Common.Extensions;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.Worldox;


public partial record Return_CustomDefinitionPicklist1_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_CustomDefinitionPicklist2_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_CustomDefinitionPicklist3_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_CustomDefinitionPicklist4_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_CustomDefinitionPicklist5_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_CustomDefinitionPicklist6_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_CustomDefinitionPicklist7_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_Contact_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_Matter_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_DocumentCategory1_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_DocumentCategory2_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_DocumentFile_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Return_User_ColumnHeaders
    : ActivateEngineOption
{
}
public partial record Include_CustomDefinition1_PicklistSource
    : Include_FullPath
{
}
