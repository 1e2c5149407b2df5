/*
 * Wraps the Desktop Window Manager API so forms can show glass, draw text and images onto it, and
 * host live thumbnails of other windows. It also keeps the window-box options in the current
 * user's registry. GlassEffect checks composition before extending a frame. DisplayThumbnail drops
 * any registration already held in the caller's handle before it registers, sizes and shows a new
 * one. SettingsStore reads every option from one settings subkey under the application root key.
 * If any read throws, it rewrites that subkey from the options built so far and shows the error,
 * and each method opens and closes its own registry key.
 */
#region References

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Sumo;
using Sumo.Framework.Dialogs;
using Sumo.WindowBox;

#endregion 

/// <summary>
/// Holds only static helpers and carries no instance state; the nested structs are passed to dwmapi
/// by reference, so their field order must follow the native layouts.
/// </summary>
public sealed class GlassEffect
{
    [DllImport("dwmapi.dll", EntryPoint="DwmExtendFrameIntoClientArea")]
    public static extern int ExtendFrameIntoClientArea(IntPtr handle, ref GlassMargins margins);
    /// <summary>
    /// With PreserveSig off, a failing HRESULT surfaces as an exception and the native out flag
    /// becomes the bool return value.
    /// </summary>
    [DllImport("dwmapi.dll", EntryPoint="DwmIsCompositionEnabled", PreserveSig=false)]
    public static extern bool IsCompositionEnabled();
    [DllImport("dwmapi.dll", EntryPoint="DwmQueryThumbnailSourceSize")]
    private static extern int QueryThumbnailSourceSize(IntPtr thumbnail, out SourceSize size);
    [DllImport("dwmapi.dll", EntryPoint="DwmUpdateThumbnailProperties")]
    private static extern int UpdateThumbnailProperties(IntPtr thumbnail, ref ThumbnailProperties properties);
    [DllImport("dwmapi.dll", EntryPoint="DwmRegisterThumbnail")]
    private static extern int RegisterThumbnail(IntPtr destination, IntPtr source, out IntPtr thumbnail);
    [DllImport("dwmapi.dll", EntryPoint="DwmUnregisterThumbnail")]
    private static extern int UnregisterThumbnail(IntPtr thumbnail);
    /// <summary>
    /// Same native entry as IsCompositionEnabled, but it returns the raw HRESULT and writes the
    /// flag through the ref argument, so a failed query does not throw.
    /// </summary>
    [DllImport("dwmapi.dll", EntryPoint="DwmIsCompositionEnabled")]
    private static extern int QueryCompositionEnabled(ref int enabled);
    /// <summary>
    /// These bits are ORed into ThumbnailProperties.Flags to tell DWM which fields to apply; fields
    /// whose bit is unset, such as the source rectangle, are ignored.
    /// </summary>
    private static readonly int ThumbnailRectDestination = 1;
    private static readonly int ThumbnailRectSource = 2;
    private static readonly int ThumbnailOpacity = 4;
    private static readonly int ThumbnailVisible = 8;
    private static readonly int ThumbnailSourceClientAreaOnly = 16;
    public static void ExtendGlassToForm(Form form, Control control)
    {
        // Under an extended frame, black pixels are where the glass shows through, so the control
        // needs a black background for the effect to appear.
        control.BackColor = Color.Black;
        ExtendGlassOverWholeWindow(form.Handle);
    }

    public static void ExtendGlassWithPadding(Form form, Control control, Padding padding)
    {
        control.BackColor = Color.Black;
        ExtendGlassFrame(form.Handle, padding);
    }

    public static void ExtendGlassOverWholeWindow(IntPtr handle)
    {
        // A negative margin asks DWM to turn the whole client area into glass rather than a
        // fixed-width border.
        ExtendGlassFrame(handle, new Padding(-1, 0, 0, 0));
    }

    public static void ExtendGlassFrame(IntPtr handle, Padding padding)
    {
        // With composition off there is no glass to extend, so the call returns without changing
        // the window.
        if (!IsCompositionEnabled())
        {
            return;
        }
        // Maps Padding sides one-to-one onto the margins; the HRESULT from the extend call below
        // is not checked.
        GlassMargins margins = new GlassMargins {
            LeftMargin = padding.Left,
            RightMargin = padding.Right,
            TopMargin = padding.Top,
            BottomMargin = padding.Bottom
        };
        ExtendFrameIntoClientArea(handle, ref margins);
    }

    public static void DrawGlassText(Graphics graphics, string text, Font font, Point location, Color color, HorizontalAlignment alignment)
    {
        EnableHighQualitySmoothing(graphics);
        // Centre alignment shifts the origin left by half the measured width; for X=200 and width
        // 81.4, the shift is (int)40.7=40, giving X=160.
        if (alignment == HorizontalAlignment.Center)
        {
            location = new Point(location.X - ((int) (graphics.MeasureString(text, font).Width / 2f)), location.Y);
        }
        // Right alignment shifts by the whole width, so X=200 and width 81.4 gives 200-81=119.
        if (alignment == HorizontalAlignment.Right)
        {
            location = new Point(location.X - ((int) graphics.MeasureString(text, font).Width), location.Y);
        }
        // The glyph outlines are added to a path and filled, so the high-quality smoothing set
        // above antialiases them like any other shape.
        var path = new System.Drawing.Drawing2D.GraphicsPath();
        var brush = new SolidBrush(color);
        path.AddString(text, font.FontFamily, (int) font.Style, font.Size, location, StringFormat.GenericDefault);
        graphics.FillPath(brush, path);
        path.Dispose();
        brush.Dispose();
    }

    public static void DrawGlassImage(Graphics graphics, Image image, Rectangle bounds)
    {
        EnableHighQualitySmoothing(graphics);
        graphics.DrawImage(image, bounds);
    }

    public static void EnableHighQualitySmoothing(Graphics graphics)
    {
        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
    }

    /// <summary>
    /// Returns false below major version 6, when composition is off, or when any step throws, for
    /// example if dwmapi.dll cannot be loaded.
    /// </summary>
    public static bool IsGlassSupported()
    {
        try
        {
            if (Environment.OSVersion.Version.Major < 6)
            {
                return false;
            }
            int enabled = 0;
            // The HRESULT is ignored; if the call fails, enabled stays 0 and the method reports no
            // glass.
            QueryCompositionEnabled(ref enabled);
            if (enabled == 0)
            {
                return false;
            }
        }
        catch
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Preview counts as enabled unless the value is present and equal to 1; a missing value means
    /// enabled.
    /// </summary>
    public static bool IsPreviewEnabled()
    {
        var key = Registry.CurrentUser.OpenSubKey(ResourceLookup.kq(1047442208), false);
        var value = key.GetValue(ResourceLookup.kq(1047442206));
        key.Close();
        if (value == null)
        {
            return true;
        }
        // The cast expects the value to be stored as a DWORD, which is how SetPreviewEnabled
        // writes it.
        if ((int) value == 1)
        {
            return false;
        }
        return true;
    }

    public static void SetPreviewEnabled(bool value)
    {
        var key = Registry.CurrentUser.OpenSubKey(ResourceLookup.kq(1047442208), true);
        if (value)
        {
            // Enabling deletes the value instead of writing 0, and the false argument keeps
            // deletion quiet when it is already absent.
            key.DeleteValue(ResourceLookup.kq(1047442206), false);
        }
        else
        {
            key.SetValue(ResourceLookup.kq(1047442206), 1);
        }
        key.Close();
    }

    /// <summary>
    /// The caller owns the thumbnail handle through the ref parameter; repeated calls with the same
    /// variable unregister the previous thumbnail before registering the new one.
    /// </summary>
    public static void DisplayThumbnail(IntPtr destination, IntPtr source, ref IntPtr thumbnail, Rectangle bounds, int opacity)
    {
        if (thumbnail != IntPtr.Zero)
        {
            UnregisterThumbnail(thumbnail);
        }
        var result = RegisterThumbnail(destination, source, out thumbnail);
        if (result == 0)
        {
            SourceSize size;
            QueryThumbnailSourceSize(thumbnail, out size);
            // Insets the target by 10 pixels per side: bounds (0,0,200,150) become Left 10, Top
            // 10, Right 190, Bottom 140.
            var margin = 10;
            var rect = new Sumo.NativeMethods.RECT {
                Left = bounds.Left + margin,
                Top = bounds.Top + margin,
                Right = bounds.Right - margin,
                Bottom = bounds.Bottom - margin
            };
            var width = (double) (rect.Right - rect.Left);
            // Portrait sources are narrowed on both sides; with width 180 and source 300x600,
            // ratio is 1.667, 180/1.667=108, and 108/1.8=60, so Left 70 and Right 130.
            if (size.SourceHeight > size.SourceWidth)
            {
                var ratio = size.SourceWidth / width;
                rect.Left = (int) (rect.Left + ((width / ratio) / 1.8));
                rect.Right = (int) (rect.Right - ((width / ratio) / 1.8));
            }
            // Opacity arrives as a percentage; 50 becomes 255*0.5=127.5, truncated to 127.
            var properties = new ThumbnailProperties {
                Visible = true,
                Flags = (ThumbnailSourceClientAreaOnly | (ThumbnailVisible | (ThumbnailOpacity | ThumbnailRectDestination))),
                SourceClientAreaOnly = false,
                Opacity = (byte) (255 * (((double) opacity) / 100)),
                Destination = rect
            };
            result = UpdateThumbnailProperties(thumbnail, ref properties);
            // A failing update HRESULT is rethrown as an exception; a failed registration takes
            // the else branch and throws a general Exception.
            Marshal.ThrowExceptionForHR(result);
        }
        else
        {
            throw new Exception(ResourceLookup.kq(1047442300));
        }
    }
    public struct GlassMargins
    {
        public int LeftMargin;
        public int RightMargin;
        public int TopMargin;
        public int BottomMargin;
    }
    internal struct SourceSize
    {
        public int SourceWidth;
        public int SourceHeight;
    }

    /// <summary>
    /// Its bool fields marshal as 4-byte Win32 BOOLs by default, which keeps the struct's size and
    /// offsets in line with the native properties struct.
    /// </summary>
    internal struct ThumbnailProperties
    {
        public int Flags;
        public NativeMethods.RECT Destination;
        public NativeMethods.RECT Source;
        public byte Opacity;
        public bool Visible;
        public bool SourceClientAreaOnly;
    }
}

public sealed class SettingsStore
{
    /// <summary>
    /// One name serves as the registry root, the startup entry name and the message box caption.
    /// </summary>
    public static string ApplicationName = ResourceLookup.kq(1047444142);

    /// <summary>
    /// String-stored values that are missing fall back through ?? to the options' current default
    /// before parsing. DWORD-stored values are cast straight to int.
    /// </summary>
    public static WindowBoxOptions LoadSettings()
    {
        var options = new WindowBoxOptions();
        var key = GetSettingsKey(true);
        try
        {
            // The arrange mode has no fallback, so a missing value throws here and sends the whole
            // load into the recovery path below.
            options.SetArrangeMode(EnumHelper.Parse<ArrangeMode>(key.GetValue(ResourceLookup.kq(1047442171)).ToString()));
            options.SetUseSmallTabs(bool.Parse((string) key.GetValue(ResourceLookup.kq(1047442121)) ?? options.GetUseSmallTabs().ToString()));
            options.SetMinimumButtonSpacing((int) (key.GetValue(ResourceLookup.kq(1047442116)) ?? options.GetMinimumButtonSpacing()));
            options.SetMinimumClusterSpacing((int) (key.GetValue(ResourceLookup.kq(1047441962)) ?? options.GetMinimumClusterSpacing()));
            options.SetMinHeight((int) (key.GetValue(ResourceLookup.kq(1047441957)) ?? options.GetMinHeight()));
            options.SetTopMargin((int) (key.GetValue(ResourceLookup.kq(1047441975)) ?? options.GetTopMargin()));
            options.SetGapBetweenRows((int) (key.GetValue(ResourceLookup.kq(1047441944)) ?? options.GetGapBetweenRows()));
            // The startup flag comes from the startup registration itself, not from the settings
            // key.
            options.SetRunAtStartup(RegistryHelper.HasStartup(ApplicationName));
            options.SetUseDefaultColor(bool.Parse((string) key.GetValue(ResourceLookup.kq(1047442031)) ?? options.GetUseDefaultColor().ToString()));
            // Locations and the window list are stored as XML strings and read back with the same
            // XmlHelper types SavePositions and SaveWindowList write.
            options.SetWindowLocation(XmlHelper.Deserialize<Point>((string) key.GetValue(ResourceLookup.kq(1047442041))));
            options.SetControlLocation(XmlHelper.Deserialize<Point>((string) key.GetValue(ResourceLookup.kq(1047441986))));
            options.SetWindowList(XmlHelper.Deserialize<List<WindowInfo>>((string) key.GetValue(ResourceLookup.kq(1047442007))));
            options.SetArrangeHorizontalClusters(bool.Parse((string) key.GetValue(ResourceLookup.kq(1047442367)) ?? options.GetArrangeHorizontalClusters().ToString()));
            options.SetArrangeVerticalButtons(bool.Parse((string) key.GetValue(ResourceLookup.kq(1047442305)) ?? options.GetArrangeVerticalButtons().ToString()));
            // A missing date defaults to now, going through a string so both paths use
            // DateTime.Parse.
            options.SetDate(DateTime.Parse((string) key.GetValue(ResourceLookup.kq(1047442411)) ?? DateTime.Now.ToString()));
            options.SetIconSize(EnumHelper.Parse<IconSize>(key.GetValue(ResourceLookup.kq(1047442419)).ToString()));
            options.SetUseIconsInTabs(bool.Parse((string) key.GetValue(ResourceLookup.kq(1047442370)) ?? options.GetUseIconsInTabs().ToString()));
        }
        catch (Exception ex)
        {
            // Options set before the throw keep their loaded values and the rest keep constructor
            // defaults; all of it is written back so the next load finds a complete key.
            // SaveSettings also re-applies the startup entry from the current flag.
            SaveSettings(options);
            SavePositions(options);
            SaveWindowList(options);
            MessageBox.Show(ex.Message, ApplicationName);
        }
        finally
        {
            // The key is closed whether reading succeeded or failed, and the options are returned
            // in either case.
            key.Close();
        }
        return options;
    }

    public static void SavePositions(WindowBoxOptions options)
    {
        var key = GetSettingsKey(true);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442041), XmlHelper.Serialize<Point>(options.GetWindowLocation()), RegistryValueKind.String);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047441986), XmlHelper.Serialize<Point>(options.GetControlLocation()), RegistryValueKind.String);
        key.Close();
    }

    /// <summary>
    /// Enums and bools are written with String kind and read back through ToString and parse;
    /// spacing, margin and height go in as DWord for the int casts in LoadSettings, so each name's
    /// kind must stay in step with the load side.
    /// </summary>
    public static void SaveSettings(WindowBoxOptions options)
    {
        var key = GetSettingsKey(true);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442171), (int) options.GetArrangeMode(), RegistryValueKind.String);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442031), options.GetUseDefaultColor(), RegistryValueKind.String);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442121), options.GetUseSmallTabs(), RegistryValueKind.String);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442305), options.GetArrangeVerticalButtons(), RegistryValueKind.String);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442116), options.GetMinimumButtonSpacing(), RegistryValueKind.DWord);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047441975), options.GetTopMargin(), RegistryValueKind.DWord);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047441962), options.GetMinimumClusterSpacing(), RegistryValueKind.DWord);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442367), options.GetArrangeHorizontalClusters(), RegistryValueKind.String);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047441957), options.GetMinHeight(), RegistryValueKind.DWord);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047441944), options.GetGapBetweenRows(), RegistryValueKind.DWord);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442411), options.GetDate(), RegistryValueKind.String);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442419), (int) options.GetIconSize(), RegistryValueKind.String);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442370), options.GetUseIconsInTabs(), RegistryValueKind.String);
        key.Close();
        // Removing first means turning the option off clears the entry, and turning it on replaces
        // any entry with the current executable path.
        RegistryHelper.RemoveStartup(ApplicationName);
        if (options.GetRunAtStartup())
        {
            RegistryHelper.AddStartup(ApplicationName, Application.ExecutablePath);
        }
    }

    public static void SaveWindowList(WindowBoxOptions options)
    {
        var key = GetSettingsKey(true);
        RegistryHelper.SetKeyValue(key, ResourceLookup.kq(1047442007), XmlHelper.Serialize<List<WindowInfo>>(options.GetWindowList()), RegistryValueKind.String);
        key.Close();
    }

    /// <summary>
    /// The root key is closed once the subkey is opened; the caller owns the returned key and must
    /// close it.
    /// </summary>
    private static RegistryKey GetSettingsKey(bool writable)
    {
        var rootKey = RegistryHelper.GetApplicationRootKey(ApplicationName, writable);
        var settingsKey = RegistryHelper.GetSubKey(rootKey, ResourceLookup.kq(1047442385), writable);
        rootKey.Close();
        return settingsKey;
    }
}
