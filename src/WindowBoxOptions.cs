/*
 * Holds every option of the window box in private fields behind Get/Set method pairs, with the
 * field initialisers as the defaults. ArrangeMode and IconSize supply the two choice lists that
 * the settings panel shows in declaration order. SettingsStore writes the fields out and reads
 * them back into a fresh instance. Setters store the value as given, with no range checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Sumo.Framework.Dialogs;

namespace Sumo.WindowBox
{
    /// <summary>
    /// Where the tabs stand: rows of buttons get a gap between them when the tabs are at the bottom.
    /// </summary>
    public enum ArrangeMode
    {
        /// <summary>
        /// Value 0, so an unset field of this type reads as Top; it is also the default of a new
        /// options object.
        /// </summary>
        Top,
        Bottom
    }

    /// <summary>
    /// Small and Large are 0 and 1; SettingsTests expects the icon-size combo box to list exactly
    /// these members in this order.
    /// </summary>
    public enum IconSize
    {
        Small,
        Large
    }

    /// <summary>
    /// The options that the settings panel edits and SettingsStore keeps. A new instance holds the
    /// defaults, which the panel's controls accept.
    /// </summary>
    public sealed class WindowBoxOptions
    {
        private ArrangeMode m_arrangeMode = ArrangeMode.Top;
        private IconSize m_iconSize = IconSize.Small;
        private bool m_useSmallTabs;
        private bool m_useDefaultColor = true;
        private bool m_arrangeHorizontalClusters;
        private bool m_arrangeVerticalButtons;
        private bool m_useIconsInTabs;
        private bool m_dockButtonEnabled = true;
        /// <summary>
        /// These five numbers are independent defaults; SettingsTests saves 11 to 15 into them so
        /// each can be told apart from its default after a reload.
        /// </summary>
        private int m_minimumButtonSpacing = 5;
        private int m_minimumClusterSpacing = 10;
        /// <summary>
        /// SettingsTests sets 30 here and expects the panel's numMinButtonHeight control to show
        /// it.
        /// </summary>
        private int m_minHeight = 24;
        private int m_topMargin = 2;
        private int m_gapBetweenRows = 5;
        private bool m_runAtStartup;
        /// <summary>
        /// Point's default is (0, 0), so both locations stay there on a new instance until
        /// something sets them.
        /// </summary>
        private Point m_windowLocation;
        private Point m_controlLocation;
        /// <summary>
        /// Initialised so a new instance never returns null from GetWindowList, but SetWindowList
        /// stores whatever reference it is given, null included.
        /// </summary>
        private List<WindowInfo> m_windowList = new List<WindowInfo>();
        /// <summary>
        /// Taken from the clock when the instance is built, so two new instances can differ here; a
        /// round trip through SettingsStore keeps the saved value, as SettingsTests checks.
        /// </summary>
        private DateTime m_date = DateTime.Now;

        public ArrangeMode GetArrangeMode() { return m_arrangeMode; }
        public void SetArrangeMode(ArrangeMode value) { m_arrangeMode = value; }

        public IconSize GetIconSize() { return m_iconSize; }
        public void SetIconSize(IconSize value) { m_iconSize = value; }

        public bool GetUseSmallTabs() { return m_useSmallTabs; }
        public void SetUseSmallTabs(bool value) { m_useSmallTabs = value; }

        public bool GetUseDefaultColor() { return m_useDefaultColor; }
        public void SetUseDefaultColor(bool value) { m_useDefaultColor = value; }

        public bool GetArrangeHorizontalClusters() { return m_arrangeHorizontalClusters; }
        public void SetArrangeHorizontalClusters(bool value) { m_arrangeHorizontalClusters = value; }

        public bool GetArrangeVerticalButtons() { return m_arrangeVerticalButtons; }
        public void SetArrangeVerticalButtons(bool value) { m_arrangeVerticalButtons = value; }

        public bool GetUseIconsInTabs() { return m_useIconsInTabs; }
        public void SetUseIconsInTabs(bool value) { m_useIconsInTabs = value; }

        public bool GetDockButtonEnabled() { return m_dockButtonEnabled; }
        public void SetDockButtonEnabled(bool value) { m_dockButtonEnabled = value; }

        public int GetMinimumButtonSpacing() { return m_minimumButtonSpacing; }
        public void SetMinimumButtonSpacing(int value) { m_minimumButtonSpacing = value; }

        public int GetMinimumClusterSpacing() { return m_minimumClusterSpacing; }
        public void SetMinimumClusterSpacing(int value) { m_minimumClusterSpacing = value; }

        public int GetMinHeight() { return m_minHeight; }
        public void SetMinHeight(int value) { m_minHeight = value; }

        public int GetTopMargin() { return m_topMargin; }
        public void SetTopMargin(int value) { m_topMargin = value; }

        public int GetGapBetweenRows() { return m_gapBetweenRows; }
        public void SetGapBetweenRows(int value) { m_gapBetweenRows = value; }

        public bool GetRunAtStartup() { return m_runAtStartup; }
        public void SetRunAtStartup(bool value) { m_runAtStartup = value; }

        public Point GetWindowLocation() { return m_windowLocation; }
        public void SetWindowLocation(Point value) { m_windowLocation = value; }

        public Point GetControlLocation() { return m_controlLocation; }
        public void SetControlLocation(Point value) { m_controlLocation = value; }

        /// <summary>
        /// Returns the list itself, not a copy, so adding to it changes this options object.
        /// </summary>
        public List<WindowInfo> GetWindowList() { return m_windowList; }
        public void SetWindowList(List<WindowInfo> value) { m_windowList = value; }

        public DateTime GetDate() { return m_date; }
        public void SetDate(DateTime value) { m_date = value; }
    }
}
