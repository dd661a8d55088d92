/*
 * Gender lookup row that holds its label and the teachers whose gender id points to it.
 */
using System.Collections.Generic;

namespace pr13.Models;

public partial class Gender
{
    public int Id { get; set; }

    public string? Gender1 { get; set; }

    public virtual ICollection<Teacher> Teachers { get; set; } = new List<Teacher>();
}
