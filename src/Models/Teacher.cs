/*
 * Holds one row of the teachers table: the personal details, the owning user's key, and the gender
 * key with its Gender entity when that is loaded.
 */
using System;

namespace pr13.Models;

public partial class Teacher
{
    public int Id { get; set; }

    public int IdUser { get; set; }

    public string? Surname { get; set; }

    public string? Name { get; set; }

    public string? Patronymic { get; set; }

    public string? Email { get; set; }

    public string? Phone { get; set; }

    public int IdGender { get; set; }

    public DateTime? Birthdate { get; set; }

    public virtual Gender IdGenderNavigation { get; set; } = null!;
}
