/*
 * Restyles the client by resolving a theme name to one of five fixed palettes and writing each
 * palette colour into the application's resource dictionary. Apply normalizes the name, builds a
 * Swatch from hex strings, and then calls Put once per key. Put stores a Color and, where a brush
 * key is given, a new SolidColorBrush under that key. A few keys take colours chosen by
 * theme-family flags rather than straight from the palette.
 */
using System.Windows;
using System.Windows.Media;

namespace NorroZo.App;

/// <summary>Troca de tema apenas no cliente WPF — API, WebSocket e dados não mudam.</summary>
internal static class DeskThemes
{
    /// <summary>
    /// Serves as the fallback for Normalize and also has its own explicit arm in Palette.
    /// </summary>
    public const string DefaultId = "GrayDark";

    /// <summary>
    /// The match is exact and case-sensitive. Null, "light" or any unlisted name becomes
    /// "GrayDark", while "Light" is passed through unchanged.
    /// </summary>
    public static string Normalize(string? id) =>
        id == "Gold" || id == "Damascus" || id == "Dark" || id == "Light" || id == DefaultId
            ? id!
            : DefaultId;

    public static void Apply(string? id)
    {
        // Normalizing first ensures that the flags below and Palette see only the five known ids.
        var theme = Normalize(id);
        var p = Palette(theme);
        // Groups the two light-background palettes. For them, popup text, hover and field colours
        // come from the palette's own text, border and surface entries.
        var lightBackground = theme is "Damascus" or "Light";
        Put("BgColor", "BgBrush", p.Bg);
        Put("SurfaceColor", "SurfaceBrush", p.Surface);
        Put("SidebarColor", "SidebarBrush", p.Sidebar);
        Put("BorderColor", "LineBrush", p.Border);
        Put("BorderLightColor", "BorderLightBrush", p.BorderLight);
        Put("TextColor", "TextBrush", p.Text);
        // Outside the Damascus/Light group, popup foreground is fixed to pure white whatever the
        // palette's Text is.
        Put("PopupFgColor", "PopupFgBrush", lightBackground ? p.Text : Colors.White);
        Put("TextSecondaryColor", "TextSecondaryBrush", p.TextSecondary);
        Put("MutedColor", "MutedBrush", p.Muted);
        Put("DangerColor", "DangerBrush", p.Danger);
        Put("DangerLightColor", "DangerLightBrush", p.DangerLight);
        // Brush keys do not always follow the colour key's name: Border pairs with LineBrush and
        // Success with OkBrush.
        Put("SuccessColor", "OkBrush", p.Success);
        Put("SuccessDarkColor", "SuccessDarkBrush", p.SuccessDark);
        // A null brush key makes Put store only the Color, so no SuccessLightBrush is written.
        Put("SuccessLightColor", null, p.SuccessLight);
        Put("WarningColor", "WarningBrush", p.Warning);
        Put("WarningLightColor", null, p.WarningLight);
        Put("PrimaryColor", "PrimaryBrush", p.Primary);
        Put("OnPrimaryColor", "OnPrimaryBrush", p.OnPrimary);
        // Example: for "Light", the hover colour is Border #E2E8F0 from the default arm, and
        // SidebarHover is ignored.
        Put("HoverColor", "HoverBrush", lightBackground ? p.Border : p.SidebarHover);
        Put("ActiveColor", "ActiveBrush", p.PrimaryLight);
        Put("StageColor", "StageBrush", p.Stage);
        Put("FieldColor", "FieldBrush", lightBackground ? p.Surface : p.Sidebar);
        Put("TextOnDarkColor", "TextOnDarkBrush", p.TextOnDark);
        // GrayDark and Gold draw the success button from the Primary family. The other three
        // themes use Success, SuccessDark and TextOnDark.
        var primaryButton = theme is DefaultId or "Gold";
        Put("SuccessButtonColor", "SuccessButtonBrush", primaryButton ? p.Primary : p.Success);
        Put("SuccessButtonHoverColor", "SuccessButtonHoverBrush", primaryButton ? p.PrimaryDark : p.SuccessDark);
        Put("SuccessButtonFgColor", "SuccessButtonFgBrush", primaryButton ? p.OnPrimary : p.TextOnDark);
    }

    /// <summary>
    /// Assigning by indexer replaces any existing entry under the key. This needs a running
    /// Application, since Application.Current is dereferenced without a check. Each call creates a
    /// fresh brush instead of mutating the old one.
    /// </summary>
    private static void Put(string colorKey, string? brushKey, Color color)
    {
        var resources = Application.Current.Resources;
        if (brushKey is not null)
            resources[brushKey] = new SolidColorBrush(color);
        resources[colorKey] = color;
    }

    /// <summary>
    /// Normalize passes through only these names. "Light" has no named arm and is served by the
    /// discard arm.
    /// </summary>
    private static Swatch Palette(string theme) => theme switch
    {
        DefaultId => Swatch.Make(
            "#FFFFFF", "#D6D6D6", "#2E2E2E",
            "#4EC994", "#3DAA7A", "#1A3D32",
            "#E2A53A", "#3D2E14",
            "#F87171", "#3D1515",
            "#181818", "#1F1F1F", "#141414", "#2A2A2A",
            "#FFFFFF", "#6A6A6A", "#ECECEC", "#CFCFCF", "#C8C8C8",
            "#ECECEC", "#1A1A1A",
            "#0E0E0E"),
        "Gold" => Swatch.Make(
            "#E8A317", "#C98A0C", "#3D2E0A",
            "#4EC994", "#3DAA7A", "#1A3D32",
            "#FB923C", "#3D2210",
            "#E35D5D", "#3D1717",
            "#0B0F14", "#151B24", "#080B10", "#1C2430",
            "#F2F4F7", "#5A6A80", "#F2F4F7", "#D0D6DE", "#C9D3DC",
            "#F2F4F7", "#0B0F14",
            "#080B10"),
        "Damascus" => Swatch.Make(
            "#0C3F30", "#08281E", "#E3EFE8",
            "#0E7A4A", "#007A3D", "#E5F5EC",
            "#C48A2A", "#F8F0DC",
            "#C44747", "#F8E8E8",
            "#F4F0E6", "#FFFCF7", "#062018", "#0C2E24",
            "#E3DCCE", "#EFEAE0",
            "#1A332C", "#3E534A", "#7D7468",
            "#F7F4EE", "#FBF8F2",
            "#062018"),
        "Dark" => Swatch.Make(
            "#38BDF8", "#0EA5E9", "#0C4A6E",
            "#34D399", "#059669", "#064E3B",
            "#FBBF24", "#451A03",
            "#F87171", "#450A0A",
            "#070D18", "#132033", "#050910", "#1A2A40",
            "#F8FAFC", "#5A7390", "#F8FAFC", "#D6E4F0", "#C5D4E4",
            "#F8FAFC", "#041018",
            "#050910"),
        _ => Swatch.Make(
            "#2563EB", "#1E40AF", "#DBEAFE",
            "#10B981", "#059669", "#D1FAE5",
            "#F59E0B", "#FEF3C7",
            "#EF4444", "#FEE2E2",
            "#F8FAFC", "#FFFFFF", "#1E293B", "#334155", "#E2E8F0", "#F1F5F9",
            "#0F172A", "#475569", "#94A3B8",
            "#F8FAFC", "#FFFFFF",
            "#1E293B")
    };

    /// <summary>
    /// Holds the 22 colours of one palette. Init-only properties mean a Swatch is fixed once Make
    /// builds it.
    /// </summary>
    private sealed class Swatch
    {
        public Color Primary { get; init; }
        public Color PrimaryDark { get; init; }
        public Color PrimaryLight { get; init; }
        public Color Success { get; init; }
        public Color SuccessDark { get; init; }
        public Color SuccessLight { get; init; }
        public Color Warning { get; init; }
        public Color WarningLight { get; init; }
        public Color Danger { get; init; }
        public Color DangerLight { get; init; }
        public Color Bg { get; init; }
        public Color Surface { get; init; }
        public Color Sidebar { get; init; }
        public Color SidebarHover { get; init; }
        public Color Border { get; init; }
        public Color BorderLight { get; init; }
        public Color Text { get; init; }
        public Color TextSecondary { get; init; }
        public Color Muted { get; init; }
        public Color TextOnDark { get; init; }
        public Color OnPrimary { get; init; }
        public Color Stage { get; init; }

        /// <summary>
        /// The arguments are positional. The line grouping in Palette does not always match this
        /// parameter grouping, so the order of the 22 strings alone decides which role each colour
        /// gets.
        /// </summary>
        public static Swatch Make(
            string primary, string primaryDark, string primaryLight,
            string success, string successDark, string successLight,
            string warning, string warningLight,
            string danger, string dangerLight,
            string bg, string surface, string sidebar, string sidebarHover,
            string border, string borderLight,
            string text, string textSecondary, string muted,
            string textOnDark, string onPrimary,
            string stage)
            => new()
            {
                Primary = C(primary), PrimaryDark = C(primaryDark), PrimaryLight = C(primaryLight),
                Success = C(success), SuccessDark = C(successDark), SuccessLight = C(successLight),
                Warning = C(warning), WarningLight = C(warningLight),
                Danger = C(danger), DangerLight = C(dangerLight),
                Bg = C(bg), Surface = C(surface), Sidebar = C(sidebar), SidebarHover = C(sidebarHover),
                Border = C(border), BorderLight = C(borderLight),
                Text = C(text), TextSecondary = C(textSecondary), Muted = C(muted),
                TextOnDark = C(textOnDark), OnPrimary = C(onPrimary),
                Stage = C(stage)
            };

        /// <summary>
        /// Each string is parsed by WPF's ColorConverter. A six-digit "#RRGGBB" value yields an
        /// opaque colour, and a malformed string would make Palette throw during Apply.
        /// </summary>
        private static Color C(string hex) => (Color)ColorConverter.ConvertFromString(hex);
    }
}
