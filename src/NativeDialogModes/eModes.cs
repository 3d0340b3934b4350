namespace NativeDialogModes
{
    // For now, this is a very crude platform specific interlace for how to handle
    // sharing on the iPhone
    public enum eModes
    {
        /// <summary>
        /// Explicit numbers keep each mode's integer value fixed even if members are reordered.
        /// </summary>
        WEBVIEW_DIALOG_MODE = 0,                    // this is the old Facebook Dialog Mode
        FAST_APP_SWITCH_SHARE_DIALOG = 1,           // this is intended to be the Facebook Native Dialog Mode
    };
}
