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

    static User Stored(PostgresContext db) => db.Users.Include(x => x.Teacher).ThenInclude(x => x!.IdGenderNavigation)
        .First(x => x.Login == "teacher");

    public void Dispose()
    {
        using var db = new PostgresContext();
        var user = Stored(db);
        user.Password = "teacher";
        user.Teacher!.Phone = "89001234567";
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
        cabinet.DataRecord = "1990-01-02";
        cabinet.FixChanges();

        using var db = new PostgresContext();
        var teacher = Stored(db).Teacher!;
        Assert.Equal(("89001112233", "Мужской", new DateTime(1990, 1, 2)),
            (teacher.Phone, teacher.IdGenderNavigation.Gender1, teacher.Birthdate));
        Assert.IsType<PersonalCabinet>(AuthTests.LogIn("teacher", "teacher").US);
    }
}
