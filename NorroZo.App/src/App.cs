/*
 * The program's start: loads the stored settings, sets their language, applies their theme and
 * size, and opens one window that hosts SettingsPage. The window's colours follow the BgBrush and
 * TextBrush resources that DeskThemes writes, and its direction follows UiText. Saved writes the
 * settings file, Cancelled puts the stored values back into the page, and ScalePicked scales the
 * content, stores the scale and saves.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroZo.Core;

namespace NorroZo.App;

public sealed class App : Application
{
    [STAThread]
    public static void Main() => new App().Run();

    protected override void OnStartup(StartupEventArgs e)
    {
        var settings = SettingsStore.Load(LinkPaths.Default);
        UiText.Current.Set(settings.Language);
        DeskThemes.Apply(settings.Theme);
        var page = new SettingsPage { LayoutTransform = new ScaleTransform(settings.UiScale, settings.UiScale) };
        var window = new Window
        {
            Title = UiText.Get("Settings"),
            Content = page,
            SizeToContent = SizeToContent.WidthAndHeight,
            FlowDirection = UiText.Current.Flow
        };
        window.SetResourceReference(Control.BackgroundProperty, "BgBrush");
        window.SetResourceReference(Control.ForegroundProperty, "TextBrush");
        UiText.Current.LanguageChanged += (_, _) =>
        {
            window.FlowDirection = UiText.Current.Flow;
            window.Title = UiText.Get("Settings");
        };
        page.Saved += (_, _) => SettingsStore.Save(LinkPaths.Default, settings);
        // The page writes into settings only on Save, which is stored at once, so the object
        // holds the stored values.
        page.Cancelled += (_, _) => page.LoadFrom(settings);
        page.ScalePicked += (_, scale) =>
        {
            page.LayoutTransform = new ScaleTransform(scale, scale);
            settings.UiScale = scale;
            SettingsStore.Save(LinkPaths.Default, settings);
        };
        page.LoadFrom(settings);
        MainWindow = window;
        window.Show();
    }
}
