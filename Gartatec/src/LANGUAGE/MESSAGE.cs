namespace LANGUAGE
{
    /// <summary>
    /// Message texts named apart from <see cref="TEXT"/>; each member is a <see cref="TEXT"/> key.
    /// </summary>
    public static class MESSAGE
    {
        public const TEXT MESSAGE_PLEASE_WAIT_WHILE_CONNECTING_TO_DEVICE = TEXT.TEXT_WaitingForDevice;
    }
}
