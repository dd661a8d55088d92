/*
 * Course entity with two computed display values, both derived only from the TeachersCourses links
 * currently held in its collection, so they reflect whatever links were loaded with the course.
 */
using System.Collections.Generic;

namespace pr13.Models;

// Тот код, что отвечает за отображение курсов и количество преподавателей, которые записались на них.
public partial class Course
{
    public int Id { get; set; }

    public string? Course1 { get; set; }

    public string? CountTeachers
    {
        get
        {
            // Counts the links by enumerating them. Zero yields a fixed message, and 3 yields "3
            // чел.".
            int x = 0;
            foreach (TeachersCourse teacherCourse in TeachersCourses)
            {
                x++;
            }
            if (x == 0)
            {
                return "Никто не записался на этот курс";
            }
            else
            {
                return $"{x} чел.";
            }
        }
    }
    public int? HoursCount
    {
        get
        {
            int? x = 0;
            foreach (TeachersCourse teacherCourse in TeachersCourses)
            {
                // Hours are added only while the running value is still 0, so links with 0, 40 and
                // 60 hours give 40. A null Hours makes x null, and no later link is added after
                // that.
                if (x == 0)
                    x += teacherCourse.Hours;
            }
            return x;
        }
    }

    public virtual ICollection<TeachersCourse> TeachersCourses { get; set; } = new List<TeachersCourse>();
}
