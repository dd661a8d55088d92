/*
 * Root view model that holds the control shown in the main window and the child view models,
 * starting on the Auth view. GoAuth runs the credential check and, on a non-zero user id, reads
 * that user's role. Role 2 gets a new cabinet view model for that id and the personal cabinet
 * view, and any other role gets the courses view. A 0 result leaves the current view in place.
 */
using Avalonia.Controls;
using pr13.Models;
using pr13.ViewModels;
using pr13.Views;
using ReactiveUI;
using System.Linq;

namespace pr13.ViewModels
{
    public class MainWindowViewModel : ViewModelBase
    {
        public static PostgresContext DB = new PostgresContext();

        private UserControl us = new Auth();
        public UserControl US
        {
            get => us;
            set => this.RaiseAndSetIfChanged(ref us, value);
        }

        private AuthViewModel authorizationvm = new AuthViewModel();
        public AuthViewModel AuthorizationVM
        {
            get => authorizationvm;
            set => authorizationvm = value;
        }

        private PersonalCabinetViewModel personalcabinetvm;
        public PersonalCabinetViewModel PersonalCabinetVM
        {
            get => personalcabinetvm;
            set => personalcabinetvm = value;
        }
        private CoursesViewModel coursesvm = new CoursesViewModel();
        public CoursesViewModel CourseVM
        {
            get => coursesvm;
            set => coursesvm = value;
        }


        public void GoAuth()
        {

            int index = AuthorizationVM.Auth();
            // Проверка 
            if (index!= 0)
            {
                // Only the role id is selected, not the whole user row.
                var Role = DB.Users.Where(x => x.IdUser == index).Select(x => x.IdRole).FirstOrDefault();
                if (Role == 2)
                {
                    // A fresh cabinet view model is built for each successful login, replacing the
                    // previous one.
                    PersonalCabinetVM = new PersonalCabinetViewModel(index);
                    US = new PersonalCabinet();
                }
                else
                {
                    US = new Courses();
                }
            }
        }
    }
}
