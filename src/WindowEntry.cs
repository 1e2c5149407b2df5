/*
 * Bundles per-window data behind get/set pairs: extended window info, a native handle, a thumbnail
 * picture box, bounds, an owning Form and an integer index. Setters store their argument without
 * checks, and nothing ties the fields to each other.
 */
using System;
using System.Windows.Forms;
using Sumo.Framework.Dialogs;
using System.Drawing;

public sealed class WindowEntry
{
    private WindowInfoExtended m_windowInfo;
    private IntPtr m_windowHandle;
    /// <summary>
    /// Read and written through GetThumbnail and SetThumbnail.
    /// </summary>
    PictureBox m_iconPic;
    Rectangle m_bounds;
    /// <summary>
    /// Read and written through GetOwner and SetOwner.
    /// </summary>
    Form m_dockingWindow;
    int m_id;

    public WindowInfoExtended GetWindowInfo() { return m_windowInfo; }
    public void SetWindowInfo(WindowInfoExtended value) { m_windowInfo = value; }

    public IntPtr GetHandle() { return m_windowHandle; }
    public void SetHandle(IntPtr value) { m_windowHandle = value; }

    public PictureBox GetThumbnail() { return m_iconPic; }
    public void SetThumbnail(PictureBox value) { m_iconPic = value; }

    public Rectangle GetBounds() { return m_bounds; }
    public void SetBounds(Rectangle value) { m_bounds = value; }

    public Form GetOwner() { return m_dockingWindow; }
    public void SetOwner(Form value) { m_dockingWindow = value; }

    public int GetIndex() { return m_id; }
    public void SetIndex(int value) { m_id = value; }
}
