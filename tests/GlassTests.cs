/*
 * Checks the GlassEffect helpers from outside: the preview flag reads back what was set, the
 * glass-frame calls still turn the control black when glass is unsupported, text and images land
 * where asked, and thumbnails get an inset destination that is narrowed for a tall source. The
 * drawing tests render into bitmaps and measure pixels. The thumbnail test reads back, through
 * DwmStubLastThumbnailProperties, the properties last given to a thumbnail.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Sumo;
using Xunit;

public class GlassTests
{
    /// <summary>
    /// A C# struct is laid out sequentially by default, so these fields must keep the order and
    /// sizes that the imported function fills.
    /// </summary>
    private struct Properties
    {
        public int Flags;
        public NativeMethods.RECT Destination;
        public NativeMethods.RECT Source;
        public byte Opacity;
        public int Visible;
        public int SourceClientAreaOnly;
    }

    [DllImport("dwmapi.dll")]
    private static extern int DwmStubLastThumbnailProperties(out Properties properties);

    [DllImport("dwmapi.dll")]
    private static extern int DwmUnregisterThumbnail(IntPtr thumbnail);

    [Fact]
    public void PreviewSettingAnswersWhatWasSet()
    {
        // Makes sure this key exists under HKCU first; CreateSubKey opens it when it already does.
        Registry.CurrentUser.CreateSubKey(ResourceLookup.kq(1047442208)).Close();
        GlassEffect.SetPreviewEnabled(true);
        // Enabling an already enabled preview must leave it enabled.
        GlassEffect.SetPreviewEnabled(true);
        Assert.True(GlassEffect.IsPreviewEnabled());
        GlassEffect.SetPreviewEnabled(false);
        Assert.False(GlassEffect.IsPreviewEnabled());
    }

    [Fact]
    public void GlassFrameCallsReturnWithoutComposition()
    {
        using (var form = new Form())
        using (var control = new Panel())
        {
            form.Controls.Add(control);
            Assert.False(GlassEffect.IsGlassSupported());
            GlassEffect.ExtendGlassToForm(form, control);
            Assert.Equal(Color.Black.ToArgb(), control.BackColor.ToArgb());
            control.BackColor = Color.White;
            GlassEffect.ExtendGlassWithPadding(form, control, new Padding(5));
            // The control was reset to white, so black here shows that the padding overload sets
            // the colour too.
            Assert.Equal(Color.Black.ToArgb(), control.BackColor.ToArgb());
        }
    }

    /// <summary>
    /// The leftmost and rightmost dark columns after drawing the text at x = 200.
    /// </summary>
    private static int[] InkColumns(HorizontalAlignment alignment)
    {
        // A 400 by 60 white canvas and a 20-pixel font; a column counts as ink when any of its
        // pixels has red below 128. First and Last throw when nothing was drawn.
        using (var bitmap = new Bitmap(400, 60))
        using (var graphics = Graphics.FromImage(bitmap))
        using (var font = new Font(FontFamily.GenericSansSerif, 20, GraphicsUnit.Pixel))
        {
            graphics.Clear(Color.White);
            GlassEffect.DrawGlassText(graphics, "Glass text", font, new Point(200, 10), Color.Black, alignment);
            var columns = Enumerable.Range(0, bitmap.Width)
                .Where(x => Enumerable.Range(0, bitmap.Height).Any(y => bitmap.GetPixel(x, y).R < 128)).ToList();
            return new[] { columns.First(), columns.Last() };
        }
    }

    [Fact]
    public void GlassTextIsAlignedAtItsLocation()
    {
        var left = InkColumns(HorizontalAlignment.Left);
        Assert.InRange(left[0], 200, 206);
        var right = InkColumns(HorizontalAlignment.Right);
        Assert.InRange(right[1], 190, 200);
        var centre = InkColumns(HorizontalAlignment.Center);
        // Compares how far the ink reaches left and right of 200: columns 150 and 248 give 50 - 48
        // = 2, inside the 6-pixel tolerance.
        Assert.InRange((200 - centre[0]) - (centre[1] - 200), -6, 6);

        using (var bitmap = new Bitmap(40, 40))
        using (var graphics = Graphics.FromImage(bitmap))
        using (var red = new Bitmap(4, 4))
        {
            using (var redGraphics = Graphics.FromImage(red))
            {
                redGraphics.Clear(Color.Red);
            }
            // The 4 by 4 red image is scaled into 10,10 to 30,30, so the middle pixel (20, 20) is
            // red, while (5, 5), outside it, keeps the new bitmap's alpha of 0.
            GlassEffect.DrawGlassImage(graphics, red, new Rectangle(10, 10, 20, 20));
            // libgdiplus reads HighQuality back as its equal, AntiAlias.
            Assert.Contains(graphics.SmoothingMode, new[] { SmoothingMode.HighQuality, SmoothingMode.AntiAlias });
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(20, 20).ToArgb());
            Assert.Equal(0, bitmap.GetPixel(5, 5).A);
        }
    }

    [Fact]
    public void ThumbnailIsInsetAndNarrowedForATallSource()
    {
        using (var destination = new Form())
        using (var wide = new Form { Size = new Size(400, 200) })
        using (var tall = new Form { Size = new Size(300, 600) })
        {
            destination.Show();
            wide.Show();
            tall.Show();
            Application.DoEvents();
            var bounds = new Rectangle(0, 0, 200, 150);
            Properties properties;
            var thumbnail = IntPtr.Zero;

            // Insetting the 200 by 150 bounds by 10 on every side gives 10,10 to 190,140, which
            // the wide source fills; an opacity of 50 becomes 127, which is 50 * 255 / 100 rounded
            // down.
            GlassEffect.DisplayThumbnail(destination.Handle, wide.Handle, ref thumbnail, bounds, 50);
            Assert.NotEqual(IntPtr.Zero, thumbnail);
            DwmStubLastThumbnailProperties(out properties);
            Assert.Equal(new[] { 10, 10, 190, 140 }, Edges(properties.Destination));
            Assert.Equal(127, properties.Opacity);
            Assert.Equal(1, properties.Visible);

            GlassEffect.DisplayThumbnail(destination.Handle, tall.Handle, ref thumbnail, bounds, 100);
            DwmStubLastThumbnailProperties(out properties);
            // The tall source keeps the 130 height but is narrowed to 60 wide, centred on x = 100.
            Assert.Equal(new[] { 70, 10, 130, 140 }, Edges(properties.Destination));
            Assert.Equal(255, properties.Opacity);
            // The caller holds the live thumbnail and can release it.
            Assert.Equal(0, DwmUnregisterThumbnail(thumbnail));

            var none = IntPtr.Zero;
            // A zero source handle must throw rather than return quietly.
            Assert.ThrowsAny<Exception>(() => GlassEffect.DisplayThumbnail(destination.Handle, IntPtr.Zero, ref none, bounds, 50));
        }
    }

    private static int[] Edges(NativeMethods.RECT rect)
    {
        return new[] { rect.Left, rect.Top, rect.Right, rect.Bottom };
    }
}
