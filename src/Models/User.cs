/*
 * Holds a login account, its role key and the optional linked teacher.
 */
namespace pr13.Models;

public partial class User
{
    public int IdUser { get; set; }

    public string? Login { get; set; }

    public string? Password { get; set; }

    public int IdRole { get; set; }

    public virtual Teacher? Teacher { get; set; }
}
