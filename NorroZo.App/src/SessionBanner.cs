/*
 * A borderless topmost banner: SetPartner fills its caption, Place pins it near the top of the
 * work area, and the End button raises EndRequested for the owner to handle.
 */
using System;
using System.Windows;

namespace NorroZo.App
{
    // A small note shown while a session is running, naming the partner
    // and offering a button to end the session.
    public partial class SessionBanner : Window
    {
        public event Action? EndRequested;

        public SessionBanner()
        {
            InitializeComponent();
        }

        public void SetPartner(string partner)
        {
            Caption.Text = UiText.Format("ControlledBy", partner);
        }

        public void Place()
        {
            var area = SystemParameters.WorkArea;
            // Centres the banner in the work area; a banner wider than the area is clamped to the
            // left edge instead of going negative.
            Left = area.Left + Math.Max(0, (area.Width - Width) / 2);
            Top = area.Top + 12;
        }

        private void End_Click(object sender, RoutedEventArgs e)
        {
            EndRequested?.Invoke();
        }
    }
}
