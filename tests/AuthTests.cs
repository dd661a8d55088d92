/*
 * Checks login routing without a visible window. LogIn fills in the credentials on a fresh
 * MainWindowViewModel and calls GoAuth, after which US holds the view that was switched to. A
 * teacher should reach the personal cabinet, and empty or wrong credentials should keep the
 * sign-in view.
 */
using Avalonia.Headless.XUnit;
using pr13.ViewModels;
using pr13.Views;
using Xunit;

namespace pr13.Tests;

public class AuthTests
{
    public static MainWindowViewModel LogIn(string? login, string? pass)
    {
        var vm = new MainWindowViewModel();
        // The null-forgiving operators let the null theory case reach the view model unchanged.
        vm.AuthorizationVM.Login = login!;
        vm.AuthorizationVM.Pass = pass!;
        vm.GoAuth();
        return vm;
    }

    [AvaloniaFact]
    public void TeacherOpensPersonalCabinet()
    {
        var vm = LogIn("teacher", "teacher");
        Assert.IsType<PersonalCabinet>(vm.US);
        Assert.Equal("Иванова", vm.PersonalCabinetVM.UserData.Teacher!.Surname);
    }

    [AvaloniaTheory]
    [InlineData(null, null)]
    [InlineData("teacher", "wrong")]
    public void EmptyFieldsOrWrongPasswordStayOnLogin(string? login, string? pass)
    {
        var vm = LogIn(login, pass);
        Assert.IsType<Auth>(vm.US);
        // Auth() is expected to return 0 when no user matches.
        Assert.Equal(0, vm.AuthorizationVM.Auth());
    }

    [AvaloniaFact]
    public void OtherRoleOpensCourses()
    {
        Assert.IsType<Courses>(LogIn("admin", "admin").US);
    }
}
