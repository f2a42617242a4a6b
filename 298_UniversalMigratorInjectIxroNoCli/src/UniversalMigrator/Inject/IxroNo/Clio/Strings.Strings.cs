using CYNOVIA.Clio.Api.v4;

namespace UniversalMigrator.Inject.IxroNo.Clio;

partial class Strings
{
}
