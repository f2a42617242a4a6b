/*
 * Declares one concrete query per record type, each inheriting the default-client, firm-scoped
 * table streaming from ApiQuery with no members of its own. Adding a type means adding one line
 * here, provided the client exposes a table endpoint for it.
 */
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Common.LandeDex.Caching;

public class BinderApiQuery : ApiQuery<BinderJson>;
public class BinderCategoryApiQuery : ApiQuery<BinderCategoryJson>;
public class BinderNodeApiQuery : ApiQuery<BinderNodeJson>;
public class BinderTypeApiQuery : ApiQuery<BinderTypeJson>;
public class ClientApiQuery : ApiQuery<ClientJson>;
public class ClientCustomFieldDefinitionApiQuery : ApiQuery<ClientCustomFieldDefinitionJson>;
public class ClientEmailAddressApiQuery : ApiQuery<ClientEmailAddressJson>;
public class ClientTypeApiQuery : ApiQuery<ClientTypeJson>;
public class DocumentApiQuery : ApiQuery<DocumentFileJson>;
public class DocumentCategoryApiQuery : ApiQuery<DocumentCategoryJson>;
public class NoteApiQuery : ApiQuery<NoteJson>;
public class ResourceApiQuery : ApiQuery<ResourceJson>;
