/*
 * Checks the course list that a fresh MainWindowViewModel builds from the seeded database:
 * per-course teacher counts and hours, the four sort orders, the hour-range filters and the text
 * search. Names joins the visible titles with commas, so each expectation is one ordered string.
 * Each setting is assigned as a property and the list is read right after, so assigning it must
 * rebuild Courses at once.
 */
using System.Linq;
using Avalonia.Headless.XUnit;
using pr13.ViewModels;
using Xunit;

namespace pr13.Tests;

public class CoursesTests
{
    static CoursesViewModel OpenCourses() => new MainWindowViewModel().CourseVM;

    static string Names(CoursesViewModel courses) => string.Join(",", courses.Courses.Select(x => x.Course1));

    [AvaloniaFact]
    public void CountsTeachersAndHours()
    {
        var courses = OpenCourses().Courses;
        // These expectations rest on the seeded data: no teacher is linked to Компьютерная
        // графика, and one teacher with 72 hours is linked to Базы данных. A course with no links
        // should show the no-one message and a total of 0, not null.
        var empty = courses.Single(x => x.Course1 == "Компьютерная графика");
        var taught = courses.Single(x => x.Course1 == "Базы данных");
        Assert.Equal(("Никто не записался на этот курс", (int?)0), (empty.CountTeachers, empty.HoursCount));
        Assert.Equal(("1 чел.", (int?)72), (taught.CountTeachers, taught.HoursCount));
    }

    /// <summary>
    /// The hour sorts show the seeded totals rising from Компьютерная графика through Основы
    /// программирования and Базы данных to Веб-разработка.
    /// </summary>
    [AvaloniaTheory]
    [InlineData("По имени А-Я", "Базы данных,Веб-разработка,Компьютерная графика,Основы программирования")]
    [InlineData("По имени Я-А", "Основы программирования,Компьютерная графика,Веб-разработка,Базы данных")]
    [InlineData("По количеству часов (по возрастанию)", "Компьютерная графика,Основы программирования,Базы данных,Веб-разработка")]
    [InlineData("По количеству часов (по убыванию)", "Веб-разработка,Базы данных,Основы программирования,Компьютерная графика")]
    public void SortsCourses(string order, string expected)
    {
        var courses = OpenCourses();
        courses.SelectedNameOrHour = order;
        Assert.Equal(expected, Names(courses));
    }

    /// <summary>
    /// The filters split the totals at 50 and 100 hours; Базы данных, at 72 hours, is the only
    /// course in the middle range.
    /// </summary>
    [AvaloniaTheory]
    [InlineData("50 часов или меньше", "Компьютерная графика,Основы программирования")]
    [InlineData("от 50 до 100 часов", "Базы данных")]
    [InlineData("более 100 часов", "Веб-разработка")]
    public void FiltersByHours(string filter, string expected)
    {
        var courses = OpenCourses();
        // A sort is set first so the filtered result has a fixed order to compare against.
        courses.SelectedNameOrHour = "По имени А-Я";
        courses.SelectedFilter = filter;
        Assert.Equal(expected, Names(courses));
    }

    /// <summary>
    /// The search is expected to match a part of the title regardless of case, as бАЗы shows, or
    /// the hours total.
    /// </summary>
    [AvaloniaTheory]
    [InlineData("бАЗы", "Базы данных")]
    [InlineData("144", "Веб-разработка")]
    public void SearchesByPartOfNameOrHours(string find, string expected)
    {
        var courses = OpenCourses();
        courses.NameOrHoursFind = find;
        Assert.Equal(expected, Names(courses));
    }
}
