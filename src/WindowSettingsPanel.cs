/*
 * Shows an editor for a WindowBoxOptions object. The constructor stores the options, fills both
 * combo boxes with enum values, copies each option into its control and only then subscribes the
 * change handlers. From then on every handler calls SaveSettings, which writes all thirteen
 * control values back into the stored options, so edits land there as they happen rather than on
 * OK. Reset asks for confirmation, loads the values of a freshly built WindowBoxOptions into the
 * controls, then saves them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sumo.Framework.Dialogs;
using Sumo.WindowBox;

public sealed class WindowSettingsPanel : UserControl
{
    private IContainer components;
    private TabControlHorizontal tabControl;
    private TabPage generalTabPage;
    private GroupBox controlAreaGroupBox;
    private Label lblGapBetweenRows;
    private GroupBox separator4GroupBox;
    private Label lblLayout;
    private CheckBox chkUseDefaultColor;
    private GroupBox separator3GroupBox;
    private Label lblGeneralAppearance;
    private Label lblArrangeMode;
    private Label lblButtonMinimum;
    private Label lblMinButtonHeightUnit;
    private NumericUpDown numMinButtonHeight;
    private ComboBox comboArrangeMode;
    private Panel buttonPanel;
    private Button btnCancel;
    private Button btnOK;
    private Button btnReset;
    private Label lblBorder;
    private Label lblGapOnSide;
    private NumericUpDown numTopMargin;
    private NumericUpDown numMinButtonSpacing;
    private Label lblMinButtonSpacingUnit;
    private CheckBox chkArrangeVerticalButtons;
    private CheckBox chkArrangeHorizontalClusters;
    private Label lblClusterSpacing;
    private NumericUpDown numClusterSpacing;
    private CheckBox chkUseSmallTabs;
    private CheckBox chkUseIconsInTabs;
    private Label lblIconSize;
    private NumericUpDown numGapBetweenRows;
    private Label lblGapBetweenRowsUnit;
    private ComboBox comboIconSize;
    private CheckBox chkDockButtonEnabled;
    private ToolTip toolTip1;
    /// <summary>
    /// Options edited by this panel, set before any handler is wired because SaveSettings reaches
    /// them through GetSettings.
    /// </summary>
    private WindowBoxOptions customizations;

    /// <summary>
    /// options must not be null, since it is read directly below; SetSettings runs first so the
    /// field is in place before any save.
    /// </summary>
    public WindowSettingsPanel(WindowBoxOptions options)
    {
        InitializeComponent();
        SetSettings(options);

        // The enum values replace the strings added in InitializeComponent and display by name,
        // the same names Enum.Parse expects in SaveSettings.
        this.comboArrangeMode.DataSource = System.Enum.GetValues(typeof(Sumo.WindowBox.ArrangeMode));
        this.comboIconSize.DataSource = System.Enum.GetValues(typeof(Sumo.WindowBox.IconSize));

        chkUseSmallTabs.Checked = options.GetUseSmallTabs();
        // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum; these
        // boxes keep the default 0..100 except numTopMargin, whose minimum is 1, so a stored top
        // margin of 0 or a spacing of 150 fails here.
        numMinButtonSpacing.Value = options.GetMinimumButtonSpacing();
        numClusterSpacing.Value = options.GetMinimumClusterSpacing();
        chkUseDefaultColor.Checked = options.GetUseDefaultColor();
        // With DropDownList style, assigning Text selects the item whose name matches the enum's
        // ToString.
        comboArrangeMode.Text = options.GetArrangeMode().ToString();
        numMinButtonHeight.Value = options.GetMinHeight();
        numTopMargin.Value = options.GetTopMargin();
        chkArrangeHorizontalClusters.Checked = options.GetArrangeHorizontalClusters();
        chkArrangeVerticalButtons.Checked = options.GetArrangeVerticalButtons();
        chkDockButtonEnabled.Checked = options.GetDockButtonEnabled();
        numGapBetweenRows.Value = options.GetGapBetweenRows();
        comboIconSize.Text = options.GetIconSize().ToString();
        chkUseIconsInTabs.Checked = options.GetUseIconsInTabs();

        // Handlers attach only after every control holds its loaded value; earlier, the first
        // assignment would run SaveSettings while later controls still held designer defaults,
        // overwriting those options.
        chkArrangeVerticalButtons.CheckedChanged += new EventHandler(chkArrangeVerticalButtons_CheckedChanged);
        chkUseSmallTabs.CheckedChanged += new EventHandler(chkUseSmallTabs_CheckedChanged);
        numMinButtonSpacing.ValueChanged += new EventHandler(numMinButtonSpacing_ValueChanged);
        numClusterSpacing.ValueChanged += new EventHandler(numClusterSpacing_ValueChanged);
        chkUseDefaultColor.CheckedChanged += new EventHandler(chkUseDefaultColor_CheckedChanged);
        comboArrangeMode.SelectedValueChanged += new EventHandler(comboArrangeMode_SelectedValueChanged);
        numMinButtonHeight.ValueChanged += new EventHandler(numMinButtonHeight_ValueChanged);
        numTopMargin.ValueChanged += new EventHandler(numTopMargin_ValueChanged);
        chkArrangeHorizontalClusters.CheckedChanged += new EventHandler(chkArrangeHorizontalClusters_CheckedChanged);
        chkDockButtonEnabled.CheckedChanged += new EventHandler(chkDockButtonEnabled_CheckedChanged);
        numGapBetweenRows.ValueChanged += new EventHandler(numGapBetweenRows_ValueChanged);
        chkUseIconsInTabs.CheckedChanged += new EventHandler(chkUseIconsInTabs_CheckedChanged);
        comboIconSize.SelectedValueChanged += new EventHandler(comboIconSize_SelectedValueChanged);
    }

    /// <summary>
    /// Disposes the designer container, which owns toolTip1, before the base control disposes its
    /// children.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.tabControl = new Sumo.Framework.Dialogs.TabControlHorizontal();
        this.generalTabPage = new System.Windows.Forms.TabPage();
        this.controlAreaGroupBox = new System.Windows.Forms.GroupBox();
        this.lblIconSize = new System.Windows.Forms.Label();
        this.comboIconSize = new System.Windows.Forms.ComboBox();
        this.chkUseIconsInTabs = new System.Windows.Forms.CheckBox();
        this.lblGapBetweenRowsUnit = new System.Windows.Forms.Label();
        this.lblGapBetweenRows = new System.Windows.Forms.Label();
        this.numGapBetweenRows = new System.Windows.Forms.NumericUpDown();
        this.chkDockButtonEnabled = new System.Windows.Forms.CheckBox();
        this.chkArrangeVerticalButtons = new System.Windows.Forms.CheckBox();
        this.lblClusterSpacing = new System.Windows.Forms.Label();
        this.numClusterSpacing = new System.Windows.Forms.NumericUpDown();
        this.lblMinButtonSpacingUnit = new System.Windows.Forms.Label();
        this.numMinButtonSpacing = new System.Windows.Forms.NumericUpDown();
        this.chkArrangeHorizontalClusters = new System.Windows.Forms.CheckBox();
        this.chkUseSmallTabs = new System.Windows.Forms.CheckBox();
        this.lblGapOnSide = new System.Windows.Forms.Label();
        this.lblBorder = new System.Windows.Forms.Label();
        this.numTopMargin = new System.Windows.Forms.NumericUpDown();
        this.lblMinButtonHeightUnit = new System.Windows.Forms.Label();
        this.lblButtonMinimum = new System.Windows.Forms.Label();
        this.lblArrangeMode = new System.Windows.Forms.Label();
        this.numMinButtonHeight = new System.Windows.Forms.NumericUpDown();
        this.comboArrangeMode = new System.Windows.Forms.ComboBox();
        this.lblLayout = new System.Windows.Forms.Label();
        this.separator3GroupBox = new System.Windows.Forms.GroupBox();
        this.lblGeneralAppearance = new System.Windows.Forms.Label();
        this.chkUseDefaultColor = new System.Windows.Forms.CheckBox();
        this.separator4GroupBox = new System.Windows.Forms.GroupBox();
        this.buttonPanel = new System.Windows.Forms.Panel();
        this.btnReset = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOK = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.tabControl.SuspendLayout();
        this.generalTabPage.SuspendLayout();
        this.controlAreaGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numGapBetweenRows)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numClusterSpacing)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMinButtonSpacing)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numTopMargin)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMinButtonHeight)).BeginInit();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl
        // 
        this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Left;
        this.tabControl.Controls.Add(this.generalTabPage);
        this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        this.tabControl.ItemSize = new System.Drawing.Size(0, 60);
        this.tabControl.Location = new System.Drawing.Point(0, 0);
        this.tabControl.Margin = new System.Windows.Forms.Padding(0);
        this.tabControl.Multiline = true;
        this.tabControl.Name = "tabControl";
        this.tabControl.Padding = new System.Drawing.Point(0, 0);
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(537, 413);
        this.tabControl.TabIndex = 0;
        // 
        // generalTabPage
        // 
        this.generalTabPage.BackColor = System.Drawing.SystemColors.Control;
        this.generalTabPage.Controls.Add(this.controlAreaGroupBox);
        this.generalTabPage.Location = new System.Drawing.Point(64, 4);
        this.generalTabPage.Margin = new System.Windows.Forms.Padding(0);
        this.generalTabPage.Name = "generalTabPage";
        this.generalTabPage.Padding = new System.Windows.Forms.Padding(5);
        this.generalTabPage.Size = new System.Drawing.Size(469, 405);
        this.generalTabPage.TabIndex = 0;
        this.generalTabPage.Text = "Settings";
        // 
        // controlAreaGroupBox
        // 
        this.controlAreaGroupBox.Controls.Add(this.lblIconSize);
        this.controlAreaGroupBox.Controls.Add(this.comboIconSize);
        this.controlAreaGroupBox.Controls.Add(this.chkUseIconsInTabs);
        this.controlAreaGroupBox.Controls.Add(this.lblGapBetweenRowsUnit);
        this.controlAreaGroupBox.Controls.Add(this.lblGapBetweenRows);
        this.controlAreaGroupBox.Controls.Add(this.numGapBetweenRows);
        this.controlAreaGroupBox.Controls.Add(this.chkDockButtonEnabled);
        this.controlAreaGroupBox.Controls.Add(this.chkArrangeVerticalButtons);
        this.controlAreaGroupBox.Controls.Add(this.lblClusterSpacing);
        this.controlAreaGroupBox.Controls.Add(this.numClusterSpacing);
        this.controlAreaGroupBox.Controls.Add(this.lblMinButtonSpacingUnit);
        this.controlAreaGroupBox.Controls.Add(this.numMinButtonSpacing);
        this.controlAreaGroupBox.Controls.Add(this.chkArrangeHorizontalClusters);
        this.controlAreaGroupBox.Controls.Add(this.chkUseSmallTabs);
        this.controlAreaGroupBox.Controls.Add(this.lblGapOnSide);
        this.controlAreaGroupBox.Controls.Add(this.lblBorder);
        this.controlAreaGroupBox.Controls.Add(this.numTopMargin);
        this.controlAreaGroupBox.Controls.Add(this.lblMinButtonHeightUnit);
        this.controlAreaGroupBox.Controls.Add(this.lblButtonMinimum);
        this.controlAreaGroupBox.Controls.Add(this.lblArrangeMode);
        this.controlAreaGroupBox.Controls.Add(this.numMinButtonHeight);
        this.controlAreaGroupBox.Controls.Add(this.comboArrangeMode);
        this.controlAreaGroupBox.Controls.Add(this.lblLayout);
        this.controlAreaGroupBox.Controls.Add(this.separator3GroupBox);
        this.controlAreaGroupBox.Controls.Add(this.lblGeneralAppearance);
        this.controlAreaGroupBox.Controls.Add(this.chkUseDefaultColor);
        this.controlAreaGroupBox.Controls.Add(this.separator4GroupBox);
        this.controlAreaGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.controlAreaGroupBox.Location = new System.Drawing.Point(5, 5);
        this.controlAreaGroupBox.Name = "controlAreaGroupBox";
        this.controlAreaGroupBox.Padding = new System.Windows.Forms.Padding(20, 15, 20, 15);
        this.controlAreaGroupBox.Size = new System.Drawing.Size(459, 395);
        this.controlAreaGroupBox.TabIndex = 0;
        this.controlAreaGroupBox.TabStop = false;
        this.controlAreaGroupBox.Text = "Settings";
        // 
        // lblIconSize
        // 
        this.lblIconSize.AutoSize = true;
        this.lblIconSize.Location = new System.Drawing.Point(55, 322);
        this.lblIconSize.Name = "lblIconSize";
        this.lblIconSize.Size = new System.Drawing.Size(67, 17);
        this.lblIconSize.TabIndex = 43;
        this.lblIconSize.Text = "Icon Size:";
        // 
        // comboIconSize
        // 
        this.comboIconSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboIconSize.FormattingEnabled = true;
        this.comboIconSize.Items.AddRange(new object[] {
            "Small",
            "Large"});
        this.comboIconSize.Location = new System.Drawing.Point(184, 319);
        this.comboIconSize.Name = "comboIconSize";
        this.comboIconSize.Size = new System.Drawing.Size(143, 24);
        this.comboIconSize.TabIndex = 42;
        // 
        // chkUseIconsInTabs
        // 
        this.chkUseIconsInTabs.AutoSize = true;
        this.chkUseIconsInTabs.Location = new System.Drawing.Point(58, 349);
        this.chkUseIconsInTabs.Name = "chkUseIconsInTabs";
        this.chkUseIconsInTabs.Size = new System.Drawing.Size(135, 21);
        this.chkUseIconsInTabs.TabIndex = 41;
        this.chkUseIconsInTabs.Text = "Use Icons in Tabs";
        this.toolTip1.SetToolTip(this.chkUseIconsInTabs, "Display tabs as icons or button text?");
        this.chkUseIconsInTabs.UseVisualStyleBackColor = true;
        // 
        // lblGapBetweenRowsUnit
        // 
        this.lblGapBetweenRowsUnit.AutoSize = true;
        this.lblGapBetweenRowsUnit.Location = new System.Drawing.Point(245, 182);
        this.lblGapBetweenRowsUnit.Name = "lblGapBetweenRowsUnit";
        this.lblGapBetweenRowsUnit.Size = new System.Drawing.Size(56, 17);
        this.lblGapBetweenRowsUnit.TabIndex = 39;
        this.lblGapBetweenRowsUnit.Text = "pixels";
        // 
        // lblGapBetweenRows
        // 
        this.lblGapBetweenRows.AutoSize = true;
        this.lblGapBetweenRows.Location = new System.Drawing.Point(55, 182);
        this.lblGapBetweenRows.Name = "lblGapBetweenRows";
        this.lblGapBetweenRows.Size = new System.Drawing.Size(126, 17);
        this.lblGapBetweenRows.TabIndex = 38;
        this.lblGapBetweenRows.Text = "Gap Between Rows";
        this.toolTip1.SetToolTip(this.lblGapBetweenRows, "This parameter controls how much space is created between rows of buttons when th" +
                "e tabs are at the bottom.");
        // 
        // numGapBetweenRows
        // 
        this.numGapBetweenRows.Location = new System.Drawing.Point(185, 180);
        this.numGapBetweenRows.Name = "numGapBetweenRows";
        this.numGapBetweenRows.Size = new System.Drawing.Size(54, 22);
        this.numGapBetweenRows.TabIndex = 37;
        // 
        // chkDockButtonEnabled
        // 
        this.chkDockButtonEnabled.AutoSize = true;
        this.chkDockButtonEnabled.Location = new System.Drawing.Point(61, 104);
        this.chkDockButtonEnabled.Name = "chkDockButtonEnabled";
        this.chkDockButtonEnabled.Size = new System.Drawing.Size(231, 21);
        this.chkDockButtonEnabled.TabIndex = 36;
        this.chkDockButtonEnabled.Text = "\"Dock to Main Window\" Button";
        this.chkDockButtonEnabled.UseVisualStyleBackColor = true;
        // 
        // chkArrangeVerticalButtons
        // 
        this.chkArrangeVerticalButtons.AutoSize = true;
        this.chkArrangeVerticalButtons.Location = new System.Drawing.Point(59, 208);
        this.chkArrangeVerticalButtons.Name = "chkArrangeVerticalButtons";
        this.chkArrangeVerticalButtons.Size = new System.Drawing.Size(208, 21);
        this.chkArrangeVerticalButtons.TabIndex = 35;
        this.chkArrangeVerticalButtons.Text = "Arrange Buttons Vertically";
        this.toolTip1.SetToolTip(this.chkArrangeVerticalButtons, "When buttons are arranged vertically, the top-most button will be on the top. Oth" +
                "erwise, buttons are arranged from the right.");
        this.chkArrangeVerticalButtons.UseVisualStyleBackColor = true;
        // 
        // lblClusterSpacing
        // 
        this.lblClusterSpacing.AutoSize = true;
        this.lblClusterSpacing.Location = new System.Drawing.Point(349, 237);
        this.lblClusterSpacing.Name = "lblClusterSpacing";
        this.lblClusterSpacing.Size = new System.Drawing.Size(59, 17);
        this.lblClusterSpacing.TabIndex = 34;
        this.lblClusterSpacing.Text = "pixels     ";
        this.toolTip1.SetToolTip(this.lblClusterSpacing, "The vertical (or horizontal) gap between the row of buttons (or columns of buttons" +
                ").");
        // 
        // numClusterSpacing
        // 
        this.numClusterSpacing.Location = new System.Drawing.Point(289, 235);
        this.numClusterSpacing.Name = "numClusterSpacing";
        this.numClusterSpacing.Size = new System.Drawing.Size(54, 22);
        this.numClusterSpacing.TabIndex = 33;
        // 
        // lblMinButtonSpacingUnit
        // 
        this.lblMinButtonSpacingUnit.AutoSize = true;
        this.lblMinButtonSpacingUnit.Location = new System.Drawing.Point(245, 237);
        this.lblMinButtonSpacingUnit.Name = "lblMinButtonSpacingUnit";
        this.lblMinButtonSpacingUnit.Size = new System.Drawing.Size(43, 17);
        this.lblMinButtonSpacingUnit.TabIndex = 31;
        this.lblMinButtonSpacingUnit.Text = "pixels";
        // 
        // numMinButtonSpacing
        // 
        this.numMinButtonSpacing.Location = new System.Drawing.Point(185, 235);
        this.numMinButtonSpacing.Name = "numMinButtonSpacing";
        this.numMinButtonSpacing.Size = new System.Drawing.Size(54, 22);
        this.numMinButtonSpacing.TabIndex = 30;
        // 
        // chkArrangeHorizontalClusters
        // 
        this.chkArrangeHorizontalClusters.AutoSize = true;
        this.chkArrangeHorizontalClusters.Location = new System.Drawing.Point(61, 79);
        this.chkArrangeHorizontalClusters.Name = "chkArrangeHorizontalClusters";
        this.chkArrangeHorizontalClusters.Size = new System.Drawing.Size(214, 21);
        this.chkArrangeHorizontalClusters.TabIndex = 29;
        this.chkArrangeHorizontalClusters.Text = "Arrange Clusters Horizontally";
        this.chkArrangeHorizontalClusters.UseVisualStyleBackColor = true;
        // 
        // chkUseSmallTabs
        // 
        this.chkUseSmallTabs.AutoSize = true;
        this.chkUseSmallTabs.Location = new System.Drawing.Point(59, 236);
        this.chkUseSmallTabs.Name = "chkUseSmallTabs";
        this.chkUseSmallTabs.Size = new System.Drawing.Size(122, 21);
        this.chkUseSmallTabs.TabIndex = 28;
        this.chkUseSmallTabs.Text = "Use Small Tabs";
        this.toolTip1.SetToolTip(this.chkUseSmallTabs, "Make the tabs more narrow.");
        this.chkUseSmallTabs.UseVisualStyleBackColor = true;
        // 
        // lblGapOnSide
        // 
        this.lblGapOnSide.AutoSize = true;
        this.lblGapOnSide.Location = new System.Drawing.Point(245, 291);
        this.lblGapOnSide.Name = "lblGapOnSide";
        this.lblGapOnSide.Size = new System.Drawing.Size(20, 17);
        this.lblGapOnSide.TabIndex = 23;
        this.lblGapOnSide.Text = "in\r\n";
        // 
        // lblBorder
        // 
        this.lblBorder.AutoSize = true;
        this.lblBorder.Location = new System.Drawing.Point(56, 291);
        this.lblBorder.Name = "lblBorder";
        this.lblBorder.Size = new System.Drawing.Size(60, 17);
        this.lblBorder.TabIndex = 22;
        this.lblBorder.Text = "Border:";
        this.toolTip1.SetToolTip(this.lblBorder, "This is the distance between the outer edge of the control window and the buttons" +
                ".");
        // 
        // numTopMargin
        // 
        this.numTopMargin.Location = new System.Drawing.Point(184, 291);
        this.numTopMargin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numTopMargin.Name = "numTopMargin";
        this.numTopMargin.Size = new System.Drawing.Size(55, 22);
        this.numTopMargin.TabIndex = 21;
        this.numTopMargin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
        // 
        // lblMinButtonHeightUnit
        // 
        this.lblMinButtonHeightUnit.AutoSize = true;
        this.lblMinButtonHeightUnit.Location = new System.Drawing.Point(245, 265);
        this.lblMinButtonHeightUnit.Name = "lblMinButtonHeightUnit";
        this.lblMinButtonHeightUnit.Size = new System.Drawing.Size(43, 17);
        this.lblMinButtonHeightUnit.TabIndex = 19;
        this.lblMinButtonHeightUnit.Text = "pixels";
        // 
        // lblButtonMinimum
        // 
        this.lblButtonMinimum.AutoSize = true;
        this.lblButtonMinimum.Location = new System.Drawing.Point(55, 265);
        this.lblButtonMinimum.Name = "lblButtonMinimum";
        this.lblButtonMinimum.Size = new System.Drawing.Size(93, 17);
        this.lblButtonMinimum.TabIndex = 17;
        this.lblButtonMinimum.Text = "Button Height:";
        this.toolTip1.SetToolTip(this.lblButtonMinimum, "This is the height of the control bar buttons, as well tabs.");
        // 
        // lblArrangeMode
        // 
        this.lblArrangeMode.AutoSize = true;
        this.lblArrangeMode.Location = new System.Drawing.Point(56, 150);
        this.lblArrangeMode.Name = "lblArrangeMode";
        this.lblArrangeMode.Size = new System.Drawing.Size(123, 17);
        this.lblArrangeMode.TabIndex = 16;
        this.lblArrangeMode.Text = "Arrangement Mode:";
        // 
        // numMinButtonHeight
        // 
        this.numMinButtonHeight.Location = new System.Drawing.Point(184, 263);
        this.numMinButtonHeight.Name = "numMinButtonHeight";
        this.numMinButtonHeight.Size = new System.Drawing.Size(55, 22);
        this.numMinButtonHeight.TabIndex = 15;
        // 
        // comboArrangeMode
        // 
        this.comboArrangeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboArrangeMode.FormattingEnabled = true;
        this.comboArrangeMode.Items.AddRange(new object[] {
            "Small",
            "Large"});
        this.comboArrangeMode.Location = new System.Drawing.Point(185, 147);
        this.comboArrangeMode.Name = "comboArrangeMode";
        this.comboArrangeMode.Size = new System.Drawing.Size(143, 24);
        this.comboArrangeMode.TabIndex = 14;
        // 
        // lblLayout
        // 
        this.lblLayout.AutoSize = true;
        this.lblLayout.Location = new System.Drawing.Point(23, 128);
        this.lblLayout.Name = "lblLayout";
        this.lblLayout.Size = new System.Drawing.Size(54, 17);
        this.lblLayout.TabIndex = 13;
        this.lblLayout.Text = "Layout";
        // 
        // separator3GroupBox
        // 
        this.separator3GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
        this.separator3GroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.separator3GroupBox.Location = new System.Drawing.Point(90, 130);
        this.separator3GroupBox.Margin = new System.Windows.Forms.Padding(0);
        this.separator3GroupBox.Name = "separator3GroupBox";
        this.separator3GroupBox.Padding = new System.Windows.Forms.Padding(0);
        this.separator3GroupBox.Size = new System.Drawing.Size(349, 10);
        this.separator3GroupBox.TabIndex = 12;
        this.separator3GroupBox.TabStop = false;
        // 
        // lblGeneralAppearance
        // 
        this.lblGeneralAppearance.AutoSize = true;
        this.lblGeneralAppearance.Location = new System.Drawing.Point(24, 25);
        this.lblGeneralAppearance.Name = "lblGeneralAppearance";
        this.lblGeneralAppearance.Size = new System.Drawing.Size(151, 17);
        this.lblGeneralAppearance.TabIndex = 11;
        this.lblGeneralAppearance.Text = "General Appearance";
        // 
        // chkUseDefaultColor
        // 
        this.chkUseDefaultColor.AutoSize = true;
        this.chkUseDefaultColor.Location = new System.Drawing.Point(61, 55);
        this.chkUseDefaultColor.Name = "chkUseDefaultColor";
        this.chkUseDefaultColor.Size = new System.Drawing.Size(120, 21);
        this.chkUseDefaultColor.TabIndex = 2;
        this.chkUseDefaultColor.Text = "Use Default Color";
        this.chkUseDefaultColor.UseVisualStyleBackColor = true;
        // 
        // separator4GroupBox
        // 
        this.separator4GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right));
        this.separator4GroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.separator4GroupBox.Location = new System.Drawing.Point(91, 27);
        this.separator4GroupBox.Margin = new System.Windows.Forms.Padding(0);
        this.separator4GroupBox.Name = "separator4GroupBox";
        this.separator4GroupBox.Padding = new System.Windows.Forms.Padding(0);
        this.separator4GroupBox.Size = new System.Drawing.Size(349, 10);
        this.separator4GroupBox.TabIndex = 9;
        this.separator4GroupBox.TabStop = false;
        // 
        // buttonPanel
        // 
        this.buttonPanel.AutoSize = true;
        this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        // Mono leaves right-anchored buttons out of an AutoSize panel's size; this keeps their row.
        this.buttonPanel.MinimumSize = new System.Drawing.Size(0, 36);
        this.buttonPanel.Controls.Add(this.btnReset);
        this.buttonPanel.Controls.Add(this.btnCancel);
        this.buttonPanel.Controls.Add(this.btnOK);
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.buttonPanel.Location = new System.Drawing.Point(0, 413);
        this.buttonPanel.Name = "buttonPanel";
        this.buttonPanel.Size = new System.Drawing.Size(537, 36);
        this.buttonPanel.TabIndex = 2;
        // 
        // btnReset
        // 
        this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnReset.Location = new System.Drawing.Point(220, 3);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new System.Drawing.Size(108, 30);
        this.btnReset.TabIndex = 1;
        this.btnReset.Text = "Reset";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(334, 3);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(94, 30);
        this.btnCancel.TabIndex = 0;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOK.Location = new System.Drawing.Point(434, 3);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(99, 30);
        this.btnOK.TabIndex = 0;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        // 
        // WindowSettingsPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.buttonPanel);
        this.Name = "WindowBoxConfig";
        this.Size = new System.Drawing.Size(537, 449);
        this.tabControl.ResumeLayout(false);
        this.generalTabPage.ResumeLayout(false);
        this.controlAreaGroupBox.ResumeLayout(false);
        this.controlAreaGroupBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numGapBetweenRows)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numClusterSpacing)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMinButtonSpacing)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numTopMargin)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMinButtonHeight)).EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion


    /// <summary>
    /// Returns the object last passed to SetSettings, which carries the panel's edits as they are
    /// made.
    /// </summary>
    public WindowBoxOptions GetSettings()
    {
        return this.customizations;
    }

    public void SetSettings(WindowBoxOptions value)
    {
        this.customizations = value;
    }

    /// <summary>
    /// Like the twelve handlers after it, this ignores which control changed and resaves all
    /// thirteen settings.
    /// </summary>
    void comboIconSize_SelectedValueChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void chkUseIconsInTabs_CheckedChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void numGapBetweenRows_ValueChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void chkDockButtonEnabled_CheckedChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void chkArrangeVerticalButtons_CheckedChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void chkArrangeHorizontalClusters_CheckedChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void numTopMargin_ValueChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void numMinButtonHeight_ValueChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void comboArrangeMode_SelectedValueChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void chkUseDefaultColor_CheckedChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void numClusterSpacing_ValueChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void numMinButtonSpacing_ValueChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    void chkUseSmallTabs_CheckedChanged(object sender, EventArgs e)
    {
        SaveSettings();
    }

    /// <summary>
    /// Copies every control into the options, one setter per setting. The int casts drop nothing
    /// because the boxes keep zero decimal places; Enum.Parse throws ArgumentException if a combo's
    /// text is not a member name, such as an empty selection.
    /// </summary>
    public void SaveSettings()
    {
        GetSettings().SetUseDefaultColor(chkUseDefaultColor.Checked);
        GetSettings().SetArrangeMode((ArrangeMode)System.Enum.Parse(typeof(ArrangeMode), comboArrangeMode.Text));
        GetSettings().SetMinHeight((int)numMinButtonHeight.Value);
        GetSettings().SetTopMargin((int)numTopMargin.Value);
        GetSettings().SetArrangeHorizontalClusters(chkArrangeHorizontalClusters.Checked);
        GetSettings().SetUseSmallTabs(chkUseSmallTabs.Checked);
        GetSettings().SetMinimumButtonSpacing((int)numMinButtonSpacing.Value);
        GetSettings().SetMinimumClusterSpacing((int)numClusterSpacing.Value);
        GetSettings().SetArrangeVerticalButtons(chkArrangeVerticalButtons.Checked);
        GetSettings().SetDockButtonEnabled(chkDockButtonEnabled.Checked);
        GetSettings().SetGapBetweenRows((int)numGapBetweenRows.Value);
        GetSettings().SetIconSize((IconSize)System.Enum.Parse(typeof(IconSize), comboIconSize.Text));
        GetSettings().SetUseIconsInTabs(chkUseIconsInTabs.Checked);
    }

    /// <summary>
    /// Because handlers are already wired, each control whose value actually changes triggers a
    /// save mid-way, mixing new and old values.
    /// </summary>
    private void RefreshValues ()
    {
        WindowBoxOptions cust = new WindowBoxOptions();

        chkArrangeVerticalButtons.Checked = cust.GetArrangeVerticalButtons();
        chkUseSmallTabs.Checked = cust.GetUseSmallTabs();
        numMinButtonSpacing.Value = cust.GetMinimumButtonSpacing();
        numClusterSpacing.Value = cust.GetMinimumClusterSpacing();
        chkUseDefaultColor.Checked = cust.GetUseDefaultColor();
        comboArrangeMode.Text = cust.GetArrangeMode().ToString();
        numMinButtonHeight.Value = cust.GetMinHeight();
        numTopMargin.Value = cust.GetTopMargin();
        chkArrangeHorizontalClusters.Checked = cust.GetArrangeHorizontalClusters();
        chkDockButtonEnabled.Checked = cust.GetDockButtonEnabled();
        numGapBetweenRows.Value = cust.GetGapBetweenRows();
        chkUseIconsInTabs.Checked = cust.GetUseIconsInTabs();
        comboIconSize.Text = cust.GetIconSize().ToString();

        // Change events fire only on a real change, so if every control already held its default
        // nothing would have been saved; this writes the full set once.
        SaveSettings();
        // Requests a repaint after the values change.
        this.Invalidate();
    }

    /// <summary>
    /// Only an OK answer resets; Cancel or closing the message box leaves every value as it is.
    /// </summary>
    void btnReset_Click(object sender, EventArgs e)
    {
        DialogResult result = MessageBox.Show(this, "This will reset all your customizations to their original setting. Are you sure?", "Warning", MessageBoxButtons.OKCancel);
        if (result != DialogResult.OK)
            return;
        RefreshValues();
    }
}
