/*
 * Passes its context factory straight to CustomFieldDefinition_Rows and adds no members of its
 * own.
 */
namespace UniversalMigrator.Inject.RocketMatter.Agents;

using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;


internal class MatterCustomFieldDefinitionLookup( Func< MigrationDbContext > ContextFactory )
    : CustomFieldDefinition_Rows( ContextFactory )
{
}
