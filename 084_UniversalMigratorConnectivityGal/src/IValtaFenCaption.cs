namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// A record that carries caption texts (see <see cref="RoleEmployee"/>).
/// </summary>
public interface IValtaFenCaption
{
}
