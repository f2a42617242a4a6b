/*
 * Maps each extraction agent type to the name shown for its output, overriding the friendly type
 * name table of the localizer base class.
 */
using UniversalMigrator.Extract.NetDocuments.Agents;

namespace UniversalMigrator.Extract.NetDocuments;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Keys are agent types, so any agent absent here, such as TestAgent or StaticDataAgent, has no
    /// entry in this table.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        // Category1 maps to DocumentCustomData and Category2 to CustomDocumentData, so swapping
        // these two entries swaps their output names.
        return new Dictionary<Type, string>
        {
            [typeof(ContactAgent)] = """Contacts""",
            [typeof(CustomFieldDefinitionAgent)] = """CustomFieldDefinitions""",
            [typeof(DocumentCategory1Agent)] = """DocumentCustomData""",
            [typeof(DocumentCategory2Agent)] = """CustomDocumentData""",
            [typeof(DocumentFileAgent)] = """Documents""",
            [typeof(GroupAgent)] = """Groups""",
            [typeof(GroupMemberAgent)] = """GroupMembers""",
            [typeof(MatterAgent)] = """Matters""",
            [typeof(MatterCustomFieldValueAgent)] = """MatterCustomFieldValues""",
            [typeof(UserAgent)] = """Users"""
        };
    }
}
