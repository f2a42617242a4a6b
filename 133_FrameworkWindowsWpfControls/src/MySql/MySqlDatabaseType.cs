/*
 * Marks whether a MySQL database is a system one; NonSystem is the default zero.
 */
namespace MySql;

public enum MySqlDatabaseType
{
    NonSystem,

    System,
}
