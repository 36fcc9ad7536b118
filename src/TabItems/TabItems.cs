namespace CysaRex.TabItems
{
    /// <summary>
    /// The tabs of the forwarding window's ImgTxtTabControl.
    /// </summary>
    public enum ImgTxtTabItems
    {
        ChatRoom,
        ProjectRoom
    }
}

namespace CysaRex.Main.Control
{
    /// <summary>
    /// The tabs of the main window that a Main.Control.TabItem stands for.
    /// </summary>
    public enum TabItems
    {
        Org,
        MyGroup
    }
}
