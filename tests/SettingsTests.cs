/*
 * Exercises SettingsStore against the real current-user registry and WindowSettingsPanel against a
 * live options object. The first test saves every option, reloads it and checks that the Run entry
 * follows the startup flag. The second checks that changing any panel control copies the whole
 * panel into the options at once. Parallel runs are disabled for the assembly, so these registry
 * writes don't overlap GlassTests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Sumo.Framework.Dialogs;
using Sumo.WindowBox;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    /// <summary>
    /// The same Run path RegistryHelper uses, read here directly so the check does not go through
    /// the code under test.
    /// </summary>
    private const string StartupKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

    /// <summary>
    /// Both deletes pass false, so a missing key or value is not an error; CreateSubKey opens or
    /// makes Run so that DeleteValue has a key to work on.
    /// </summary>
    private static void ClearRegistry()
    {
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + SettingsStore.ApplicationName, false);
        using (var run = Registry.CurrentUser.CreateSubKey(StartupKey))
        {
            run.DeleteValue(SettingsStore.ApplicationName, false);
        }
    }

    private static bool HasStartupEntry()
    {
        using (var run = Registry.CurrentUser.CreateSubKey(StartupKey))
        {
            return run.GetValue(SettingsStore.ApplicationName) != null;
        }
    }

    [Fact]
    public void SavedSettingsLoadBackAndTheStartupEntryFollowsTheFlag()
    {
        ClearRegistry();
        var options = new WindowBoxOptions();
        // Every option gets a value other than its default, so one that is not saved or not loaded
        // shows up as a mismatch.
        options.SetArrangeMode(ArrangeMode.Bottom);
        options.SetIconSize(IconSize.Large);
        options.SetUseSmallTabs(true);
        options.SetUseDefaultColor(false);
        options.SetArrangeHorizontalClusters(true);
        options.SetArrangeVerticalButtons(true);
        options.SetUseIconsInTabs(true);
        options.SetMinimumButtonSpacing(11);
        options.SetMinimumClusterSpacing(12);
        options.SetMinHeight(13);
        options.SetTopMargin(14);
        options.SetGapBetweenRows(15);
        options.SetRunAtStartup(true);
        options.SetWindowLocation(new Point(16, 17));
        options.SetControlLocation(new Point(18, 19));
        options.SetWindowList(new List<WindowInfo> { new WindowInfo(), new WindowInfo() });
        options.SetDate(new DateTime(2025, 3, 4, 5, 6, 7));

        // Positions and the window list have their own save calls, and the load that follows is
        // expected to bring all three parts back.
        SettingsStore.SaveSettings(options);
        SettingsStore.SavePositions(options);
        SettingsStore.SaveWindowList(options);
        var loaded = SettingsStore.LoadSettings();

        Assert.Equal(ArrangeMode.Bottom, loaded.GetArrangeMode());
        Assert.Equal(IconSize.Large, loaded.GetIconSize());
        Assert.True(loaded.GetUseSmallTabs());
        Assert.False(loaded.GetUseDefaultColor());
        Assert.True(loaded.GetArrangeHorizontalClusters());
        Assert.True(loaded.GetArrangeVerticalButtons());
        Assert.True(loaded.GetUseIconsInTabs());
        Assert.Equal(new[] { 11, 12, 13, 14, 15 }, new[] { loaded.GetMinimumButtonSpacing(), loaded.GetMinimumClusterSpacing(),
            loaded.GetMinHeight(), loaded.GetTopMargin(), loaded.GetGapBetweenRows() });
        Assert.True(loaded.GetRunAtStartup());
        Assert.Equal(new Point(16, 17), loaded.GetWindowLocation());
        Assert.Equal(new Point(18, 19), loaded.GetControlLocation());
        Assert.Equal(2, loaded.GetWindowList().Count);
        Assert.Equal(new DateTime(2025, 3, 4, 5, 6, 7), loaded.GetDate());

        // Saving with the flag off must delete the Run value, and a fresh load must then report
        // false.
        options.SetRunAtStartup(false);
        SettingsStore.SaveSettings(options);
        Assert.False(HasStartupEntry());
        Assert.False(SettingsStore.LoadSettings().GetRunAtStartup());
    }

    [Fact]
    public void ChangingAControlCopiesThePanelIntoTheOptions()
    {
        var options = new WindowBoxOptions();
        options.SetMinHeight(30);
        using (var panel = new WindowSettingsPanel(options))
        {
            var arrangeMode = (ComboBox) panel.Controls.Find("comboArrangeMode", true).Single();
            var iconSize = (ComboBox) panel.Controls.Find("comboIconSize", true).Single();
            // The combo boxes hold the enum members themselves, in Enum.GetValues order.
            Assert.Equal(Enum.GetValues(typeof(ArrangeMode)).Cast<object>(), arrangeMode.Items.Cast<object>());
            Assert.Equal(Enum.GetValues(typeof(IconSize)).Cast<object>(), iconSize.Items.Cast<object>());
            Assert.Equal(30m, ((NumericUpDown) panel.Controls.Find("numMinButtonHeight", true).Single()).Value);

            // The field is set to 0 directly while the control still shows 30; changing another
            // control copies the whole panel back, so min height returns to 30.
            options.SetMinHeight(0);
            ((NumericUpDown) panel.Controls.Find("numGapBetweenRows", true).Single()).Value = 42;
            Assert.Equal(42, options.GetGapBetweenRows());
            Assert.Equal(30, options.GetMinHeight());

            iconSize.SelectedItem = IconSize.Large;
            Assert.Equal(IconSize.Large, options.GetIconSize());
            ((CheckBox) panel.Controls.Find("chkUseIconsInTabs", true).Single()).Checked = true;
            Assert.True(options.GetUseIconsInTabs());
        }
    }
}
