using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;

[assembly: AvaloniaTestApplication(typeof(pr13.Tests.TestApp))]

namespace pr13.Tests;

// Приложение для тестов: у Avalonia.Headless нет ApplicationLifetime, а окна сообщений MsBox без него не открываются.
public class TestApp : Application
{
    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<TestApp>()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions());

    public override void RegisterServices()
    {
        ApplicationLifetime = new ClassicDesktopStyleApplicationLifetime();
        base.RegisterServices();
    }
}
