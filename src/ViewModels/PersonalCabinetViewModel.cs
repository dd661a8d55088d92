/*
 * Backs the personal cabinet of one user. The constructor loads the user with its teacher and
 * gender, and the bound properties edit that tracked entity directly. Checked toggles Enable,
 * which switches password-change mode on or off. FixChanges validates the required fields and the
 * phone, and in password mode also requires the two new-password entries to match, before saving
 * all tracked changes through this instance's own context.
 */
using Microsoft.EntityFrameworkCore;
using pr13.Models;
using MsBox.Avalonia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ReactiveUI;

namespace pr13.ViewModels
{
    public class PersonalCabinetViewModel : ReactiveObject
    {
        private User userData;
        public User UserData
        {
            get => userData;
            set => userData = value;
        }
        /// <summary>
        /// A context per instance tracks UserData, so SaveChanges in FixChanges writes the edits
        /// made through these properties.
        /// </summary>
        private PostgresContext DB = new PostgresContext();

        public PersonalCabinetViewModel(int id)
        {
            // The Include chain loads Teacher and its gender navigation, which the gender and
            // birthdate properties read directly.
            UserData = DB.Users.Where(x => x.IdUser == id).Include(x => x.Teacher).ThenInclude(x => x.IdGenderNavigation).FirstOrDefault();
        }


        // Пол 
        public string SelectedGender
        {
            get => UserData.Teacher.IdGenderNavigation.Gender1;
            set
            {
                // Maps the chosen label back to its id, and only the foreign key is changed. The
                // label must exist in Genders.
                UserData.Teacher.IdGender = DB.Genders.Where(x => x.Gender1 == value).FirstOrDefault().Id;
            }
        }
        // День рождения 
        public string DataRecord
        {
            get => UserData.Teacher.Birthdate.ToString();
            set
            {
                // DateTime.Parse uses the current culture, and text that cannot be parsed throws.
                UserData.Teacher.Birthdate = DateTime.Parse(value);
            }
        }

        public List<String> Genders
        { get => DB.Genders.Select(x => x.Gender1).ToList(); }

        private bool _enable = false;

        public bool Enable
        {
            get => _enable;
            set => this.RaiseAndSetIfChanged(ref _enable, value);
        }

        public void Checked()
        {
            // When Enable is true, both new-password fields are required and the repeated value
            // becomes the password.
            if (!Enable)
                Enable = true;
            else
                Enable = false;
        }

        private string _newPass;
        private string _newPassRepeat;

        public string NewPass
        {
            get => _newPass;
            set => this.RaiseAndSetIfChanged(ref _newPass, value);
        }
        public string NewPassRepeat
        {
            get => _newPassRepeat;
            set => this.RaiseAndSetIfChanged(ref _newPassRepeat, value);
        }

        public void FixChanges()
        {
            // The empty-field check runs first. If it fails, CheckPhone is not evaluated, so at
            // most one error box appears, and nothing is saved when either check fails.
            if (!CheckOnEmpty() || !CheckPhone())
            { }
            else if (!Enable || NewPass == NewPassRepeat)
            {
                // With password mode off, the stored password is left unchanged.
                if (Enable) UserData.Password = NewPassRepeat;
                // Saves every change tracked by this context, including the phone number
                // normalized in CheckPhone.
                DB.SaveChanges();
                MessageBoxManager.GetMessageBoxStandard("Изменения", "Изменения сохранены!").ShowAsync();
            }
            else
            {
                MessageBoxManager.GetMessageBoxStandard("Изменения", "Пароль должен совпадать, изминения не сохранены!").ShowAsync();
            }
        }


        public bool CheckOnEmpty()
        {
            // Both branches require the same six user and teacher fields. Password mode also
            // requires both new-password fields, and a field counts as missing when it is empty.
            if (!Enable)
            {
                if (UserData.Teacher.Surname.ToString() == null
                    || UserData.Teacher.Surname.ToString() == ""
                    || UserData.Teacher.Name.ToString() == null
                    || UserData.Teacher.Name.ToString() == ""
                    || UserData.Teacher.Patronymic.ToString() == null
                    || UserData.Teacher.Patronymic.ToString() == ""
                    || UserData.Login.ToString() == null
                    || UserData.Login.ToString() == ""
                    || UserData.Teacher.Email.ToString() == null
                    || UserData.Teacher.Email.ToString() == ""
                    || UserData.Teacher.Phone.ToString() == null
                    || UserData.Teacher.Phone.ToString() == "")
                {
                    MessageBoxManager.GetMessageBoxStandard("Поля", "Поля не заполнены").ShowAsync();
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (UserData.Teacher.Surname.ToString() == null
                    || UserData.Teacher.Surname.ToString() == ""
                    || UserData.Teacher.Name.ToString() == null
                    || UserData.Teacher.Name.ToString() == ""
                    || UserData.Teacher.Patronymic.ToString() == null
                    || UserData.Teacher.Patronymic.ToString() == ""
                    || UserData.Login.ToString() == null
                    || UserData.Login.ToString() == ""
                    || UserData.Teacher.Email.ToString() == null
                    || UserData.Teacher.Email.ToString() == ""
                    || UserData.Teacher.Phone.ToString() == null
                    || UserData.Teacher.Phone.ToString() == ""
                    || NewPass == null
                    || NewPass == ""
                    || NewPassRepeat == null
                    || NewPassRepeat == "")
                {
                    MessageBoxManager.GetMessageBoxStandard("Поля", "Поля не заполнены").ShowAsync();
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool CheckPhone()
        {
            // Accepts exactly 11 digits that start with 89.
            var regex = new Regex("^89\\d{9}$");
            if (UserData.Teacher.Phone.Length == 11) //номер вида 89XXXXXXXXX, Length = 11 
            {
                if (regex.IsMatch(UserData.Teacher.Phone))
                {
                    return true;
                }
                else
                {
                    MessageBoxManager.GetMessageBoxStandard("Телефон", "Неверно введен телефон!").ShowAsync();
                    return false;
                }
            }
            else if (UserData.Teacher.Phone.Length < 11)
            {
                // Fewer than 11 characters can never match the pattern, so the phone is rejected
                // without a regex test.
                MessageBoxManager.GetMessageBoxStandard("Телефон", "Неверно введен телефон!").ShowAsync();
                return false;
            }
            else //номер с пробелами, скобками или дефисами, например 8 (9XX) XXX-XX-XX
            {
                // Strips brackets, hyphens and spaces, so "8 (912) 345-67-89" becomes
                // "89123456789" and matches. Any other character is kept and makes the match fail.
                string phoneDigits = UserData.Teacher.Phone.Replace("(", "");
                phoneDigits = phoneDigits.Replace(")", "");
                phoneDigits = phoneDigits.Replace("-", "");
                phoneDigits = phoneDigits.Replace(" ", "");
                if (regex.IsMatch(phoneDigits))
                {
                    // Writes back the stripped form, so the saved phone holds digits only.
                    UserData.Teacher.Phone = phoneDigits;
                    return true;
                }
                else
                {
                    MessageBoxManager.GetMessageBoxStandard("Телефон", "Неверно введен телефон!").ShowAsync();
                    return false;
                }
            }
        }
    }
}
