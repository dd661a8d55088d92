/*
 * Supplies the course list for the courses view and rebuilds it whenever the sort choice,
 * hour-range filter or search text changes. Each of those setters stores its value and calls
 * Filter. Filter reloads all courses with their teacher links, then applies sorting, the range
 * filter and the text search in that order, each step working on the previous result. Selections
 * are compared against literal option strings, so the option lists and the switch cases must keep
 * identical text.
 */
using Microsoft.EntityFrameworkCore;
using pr13.Models;
using pr13.Views;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;

namespace pr13.ViewModels
{
    public class CoursesViewModel : ReactiveObject
    {
        /// <summary>
        /// Static, so every instance of this view model shares one context and its change tracker.
        /// </summary>
        public static PostgresContext DB = new PostgresContext();
        private List<Course> courses;

        public List<Course> Courses
        {
            get => courses;
            set => this.RaiseAndSetIfChanged(ref courses, value);
        }

        /// <summary>
        /// Both selections start at the first option of their lists, which Filter treats as no
        /// sorting and no filter.
        /// </summary>
        private string selectedNameOrHour = OrderNameOrHours[0];
        private string selectedFilter = FilterByHours[0];
        private string nameOrHoursFind;

        public CoursesViewModel()
        {
            // Include loads TeachersCourses, so HoursCount and CountTeachers have links to work
            // from.
            Courses = DB.Courses.Include(x => x.TeachersCourses).ToList();
        }

        public static List<String> OrderNameOrHours { get => new List<String>() { "Без сортировки", "По имени А-Я", "По имени Я-А", "По количеству часов (по возрастанию)", "По количеству часов (по убыванию)" }; }
        public string SelectedNameOrHour
        {
            get => selectedNameOrHour;
            set
            {
                selectedNameOrHour = value;
                Filter();
            }
        }

        public static List<String> FilterByHours { get => new List<String>() { "Без фильтра", "50 часов или меньше", "от 50 до 100 часов", "более 100 часов" }; }
        public string SelectedFilter
        {
            get => selectedFilter;
            set
            {
                selectedFilter = value;
                Filter();
            }
        }
        public string NameOrHoursFind
        {
            get => nameOrHoursFind;
            set
            {
                nameOrHoursFind = value;
                Filter();
            }
        }

        public void Filter()
        {
            // Filter starts from the full table on every call. Without this reload, each change
            // would narrow an already filtered list.
            Courses = DB.Courses.Include(x => x.TeachersCourses).ToList();
            if (SelectedNameOrHour != "Без сортировки")
            {
                switch (SelectedNameOrHour)
                {
                    case "По имени А-Я":
                        {
                            Courses = Courses.OrderBy(x => x.Course1).ToList();
                            break;
                        }
                    case "По имени Я-А":
                        {
                            Courses = Courses.OrderByDescending(x => x.Course1).ToList();
                            break;
                        }
                    case "По количеству часов (по возрастанию)":
                        {
                            // HoursCount is computed on the entity, so ordering runs in memory on
                            // the loaded list.
                            Courses = Courses.OrderBy(x => x.HoursCount).ToList();
                            break;
                        }
                    case "По количеству часов (по убыванию)":
                        {
                            Courses = Courses.OrderByDescending(x => x.HoursCount).ToList();
                            break;
                        }
                }
            }
            if (SelectedFilter != "Без фильтра")
            {
                switch (SelectedFilter)
                {
                    case "50 часов или меньше":
                        {
                            Courses = Courses.Where(x => x.HoursCount <= 50).ToList();
                            break;
                        }
                    case "от 50 до 100 часов":
                        {
                            // The ranges are <=50, above 50 up to 100, and above 100, so a course
                            // with exactly 50 hours lands only in the first. A null HoursCount
                            // fails every comparison and is dropped by all three filters.
                            Courses = Courses.Where(x => x.HoursCount > 50 && x.HoursCount <= 100).ToList();
                            break;
                        }
                    case "более 100 часов":
                        {
                            Courses = Courses.Where(x => x.HoursCount > 100).ToList();
                            break;
                        }
                }
            }
            // Null or empty search text skips the search step.
            if (NameOrHoursFind != "" && NameOrHoursFind != null)
            {
                // A course is kept if its name contains the text regardless of case, or if its
                // hour count as text equals the search exactly. For example, "40" keeps a course
                // with HoursCount 40 even when its name has no "40".
                Courses = Courses.Where(x => x.Course1.ToLower().Contains(NameOrHoursFind.ToLower()) || NameOrHoursFind == Convert.ToString(x.HoursCount)).ToList();
            }
        }
    }
}
