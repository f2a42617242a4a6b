/*
 * Access flags copied one to one from the input's Status.Access and stored as an owned part of
 * NevStorage.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public class NevStorageAccess : OwnedClass
{
    public bool Administer { get; set; }
    public bool Default { get; set; }
    public bool Edit { get; set; }
    public bool None { get; set; }
    public bool Share { get; set; }
    public bool View { get; set; }
}
