using System;

namespace WinFormBle
{
    /// <summary>
    /// Type of NotifyMessage.
    /// </summary>
    public enum NotifyType
    {
        /// <summary>
        /// This message will sshow as statusbar message
        /// </summary>
        StatusMessage,
        /// <summary>
        /// This message will sshow as error message
        /// </summary>
        ErrorMessage
    }



}
