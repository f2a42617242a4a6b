/*
 * Declares one query class per imported record type, each closing ApiQuery<T> over that record and
 * adding no members, so each behaves exactly as ApiQuery<T> does for its type.
 */
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Common.CosmoLex.Agents;

public class ContactApiQuery : ApiQuery<ContactJson>;

public class ContactCategoryApiQuery : ApiQuery<ContactCategoryJson>;

public class CustomFieldDefinitionApiQuery : ApiQuery<CustomFieldDefinitionJson>;

public class CustomFieldGroupApiQuery : ApiQuery<CustomFieldGroupJson>;

public class MatterApiQuery : ApiQuery<MatterJson>;

public class NoteApiQuery : ApiQuery<NoteJson>;

public class TaskEntryApiQuery : ApiQuery<TaskEntryJson>;

public class TextSnippetApiQuery : ApiQuery<TextSnippetJson>;
