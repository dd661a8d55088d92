/*
 * Links one teacher to one course, with optional hours taught.
 */
namespace pr13.Models;

public partial class TeachersCourse
{
    public int IdTeacher { get; set; }

    public int IdCourse { get; set; }

    public int? Hours { get; set; }
}
