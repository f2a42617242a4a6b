using System.Runtime.CompilerServices;

// The tests make a client as the sign-in makes it (its constructor is internal), where the sign-in
// form's address is text that is not in this repository.
[assembly: InternalsVisibleTo("UniversalMigrator.Tests")]
