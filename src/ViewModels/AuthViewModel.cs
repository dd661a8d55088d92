/*
 * Holds the login form's bound credentials and checks them against the Users table through a
 * static context shared by all instances. Auth returns the matching user's IdUser, or it shows an
 * error box and returns 0 when a field is null or no row matches.
 */
using pr13.Models;
using MsBox.Avalonia;
using System.Linq;
using System.Reactive;
using ReactiveUI;

namespace pr13.ViewModels
{
    public class AuthViewModel : ReactiveObject
    {
        public static PostgresContext DB = new PostgresContext();
        private string _login;
        private string _pass;

        public string Login
        {
            get => _login;
            set => this.RaiseAndSetIfChanged(ref _login, value);
        }

        public string Pass
        {
            get => _pass;
            set => this.RaiseAndSetIfChanged(ref _pass, value);
        }

        public int Auth()
        {
            if (Login != null && Pass != null)
            {
                // Both login and password must match exactly. FirstOrDefault gives null when no
                // row matches.
                var NameAndPass = DB.Users.Where(x => x.Login == Login && x.Password == Pass).FirstOrDefault();
                if (NameAndPass != null) return NameAndPass.IdUser;
                else MessageBoxManager.GetMessageBoxStandard("Ошибка", "Такого аккаунта не существует").ShowAsync();
            }
            else MessageBoxManager.GetMessageBoxStandard("Ошибка", "Поля не заполнены").ShowAsync();

            // 0 is the failure value that the caller tests before choosing a view.
            return 0;
        }
    }
}
