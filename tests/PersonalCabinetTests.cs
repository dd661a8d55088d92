/*
 * Exercises the teacher's personal cabinet against the live database: loading stored data, saving
 * edits, the checks that block a save, phone validation and the password-change switch. Each test
 * signs in as the sample teacher through AuthTests.LogIn. After a save, it reads the row back
 * through a fresh context, so it sees what was actually written. xUnit disposes each test's
 * instance, so Dispose restores the password, phone, gender and birth date after every test.
 */
using System;
using System.Linq;
using Avalonia.Headless.XUnit;
using Microsoft.EntityFrameworkCore;
using pr13.Models;
using pr13.ViewModels;
using Xunit;

namespace pr13.Tests;

// Каждый тест работает с примерным преподавателем; Dispose возвращает его строки к данным из database.sql.
public class PersonalCabinetTests : IDisposable
{
    static PersonalCabinetViewModel OpenCabinet() => AuthTests.LogIn("teacher", "teacher").PersonalCabinetVM;

    /// <summary>
    /// Loads the user together with Teacher and its Gender so that Gender1 can be compared; First
    /// throws if the seeded login is missing.
    /// </summary>
    static User Stored(PostgresContext db) => db.Users.Include(x => x.Teacher).ThenInclude(x => x!.IdGenderNavigation)
        .First(x => x.Login == "teacher");

    public void Dispose()
    {
        using var db = new PostgresContext();
        var user = Stored(db);
        user.Password = "teacher";
        user.Teacher!.Phone = "89001234567";
        // The gender id is looked up by name, not hard-coded.
        user.Teacher.IdGender = db.Genders.First(x => x.Gender1 == "Женский").Id;
        user.Teacher.Birthdate = new DateTime(1985, 3, 15);
        db.SaveChanges();
    }

    [AvaloniaFact]
    public void SaveWithoutPasswordChangeKeepsPasswordAndStoresData()
    {
        var cabinet = OpenCabinet();
        cabinet.UserData.Teacher!.Phone = "8 (900) 111-22-33";
        cabinet.SelectedGender = "Мужской";
        // The birth date goes in as text through DataRecord and is expected back as a stored date.
        cabinet.DataRecord = "1990-01-02";
        cabinet.FixChanges();

        using var db = new PostgresContext();
        var teacher = Stored(db).Teacher!;
        // The formatted phone is expected to be stored as bare digits, so a save strips the
        // spaces, brackets and dashes.
        Assert.Equal(("89001112233", "Мужской", new DateTime(1990, 1, 2)),
            (teacher.Phone, teacher.IdGenderNavigation.Gender1, teacher.Birthdate));
        // Signing in with the old password shows that leaving the switch off keeps the password.
        Assert.IsType<PersonalCabinet>(AuthTests.LogIn("teacher", "teacher").US);
    }

    [AvaloniaFact]
    public void CabinetLoadsTeacherData()
    {
        var cabinet = OpenCabinet();
        var teacher = cabinet.UserData.Teacher!;
        Assert.Equal(("Мария", "Петровна", "ivanova@mail.ru", "89001234567"),
            (teacher.Name, teacher.Patronymic, teacher.Email, teacher.Phone));
        // With strict set, the list must hold exactly these two genders, in any order.
        Assert.Equivalent(new[] { "Мужской", "Женский" }, cabinet.Genders, strict: true);
        Assert.Equal("Женский", cabinet.SelectedGender);
        Assert.Equal(new DateTime(1985, 3, 15), DateTime.Parse(cabinet.DataRecord));
    }

    [AvaloniaTheory]
    [InlineData(false)]
    [InlineData(true)]
    public void EmptyFieldStopsSave(bool changePassword)
    {
        var cabinet = OpenCabinet();
        // Each case leaves a required value empty: either a blank surname, or the switch turned on
        // with the new-password fields untouched. Either one must keep the old phone in the
        // database.
        if (changePassword) cabinet.Checked();
        else cabinet.UserData.Teacher!.Surname = "";
        cabinet.UserData.Teacher!.Phone = "89005556677";
        cabinet.FixChanges();

        using var db = new PostgresContext();
        Assert.Equal("89001234567", Stored(db).Teacher!.Phone);
    }

    /// <summary>
    /// Only a number that comes to exactly eleven digits beginning with 89 passes; ten digits, a
    /// leading 7, or a twelfth digit are each refused.
    /// </summary>
    [AvaloniaTheory]
    [InlineData("89001112233", true)]
    [InlineData("8900111223", false)]
    [InlineData("79001112233", false)]
    [InlineData("8 (900) 111-22-333", false)]
    public void CheckPhoneTakesOnlyElevenDigitsFrom89(string phone, bool accepted)
    {
        var cabinet = OpenCabinet();
        cabinet.UserData.Teacher!.Phone = phone;
        Assert.Equal(accepted, cabinet.CheckPhone());
    }

    [AvaloniaFact]
    public void CheckedTogglesPasswordChange()
    {
        var cabinet = OpenCabinet();
        // Each call to Checked flips Enable, which starts off.
        cabinet.Checked();
        Assert.True(cabinet.Enable);
        cabinet.Checked();
        Assert.False(cabinet.Enable);
    }

    [AvaloniaFact]
    public void PasswordChangesOnlyWhenRepeated()
    {
        var cabinet = OpenCabinet();
        cabinet.Checked();
        cabinet.NewPass = "new1";
        cabinet.NewPassRepeat = "new2";
        // Passwords that do not match must leave the stored password unchanged.
        cabinet.FixChanges();
        using (var db = new PostgresContext())
            Assert.Equal("teacher", Stored(db).Password);

        // The same cabinet is reused, so the switch is still on and only the repeat changes;
        // Dispose restores the old password afterwards.
        cabinet.NewPassRepeat = "new1";
        cabinet.FixChanges();
        Assert.IsType<PersonalCabinet>(AuthTests.LogIn("teacher", "new1").US);
    }
}
