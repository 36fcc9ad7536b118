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
