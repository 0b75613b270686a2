/*
 * A message over the owner window. With ask it offers Yes and No and tells whether Yes was chosen.
 */
using System.Windows;

namespace NorroZo.App;

internal static class DeskPrompt
{
    public static bool Show(string text, bool ask = false, Window? owner = null)
    {
        var buttons = ask ? MessageBoxButton.YesNo : MessageBoxButton.OK;
        var title = UiText.Get("Settings");
        var answer = owner is null
            ? MessageBox.Show(text, title, buttons)
            : MessageBox.Show(owner, text, title, buttons);
        return answer is MessageBoxResult.Yes or MessageBoxResult.OK;
    }
}
