using System.Windows.Forms;

/// <summary>
/// Loads the options, edits them in the settings dialog and saves them when the user presses OK.
/// </summary>
internal static class Launcher
{
    public static void Run()
    {
        var options = SettingsStore.LoadSettings();
        using (var form = new Form())
        {
            var panel = new WindowSettingsPanel(options);
            form.Text = SettingsStore.ApplicationName;
            form.ClientSize = panel.Size;
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            if (form.ShowDialog() == DialogResult.OK)
            {
                SettingsStore.SaveSettings(options);
            }
        }
    }
}
