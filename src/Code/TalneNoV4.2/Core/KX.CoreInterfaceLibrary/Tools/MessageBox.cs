using System.Threading.Tasks;

namespace Jalrovik.Driver.Core.InterfaceLibrary.Tools
{
    /// <summary>
    /// Creates an async messagebox alert to the user.
    /// </summary>
    public interface IMessageBox
    {
        /// <summary>
        /// Asynchronously shows a message box with given content, title and button.
        /// </summary>
        /// <param name="message">"The message box content.</param>
        /// <param name="title">The message box title.</param>
        /// <param name="button">The message box button type</param>
        /// <returns>The message box result.</returns>
        Task<MessageBoxResult> ShowAsync(string message, string title, MessageBoxButton button);
    }

    /// <summary>
    /// Indicates message box button type
    /// </summary>
    public enum MessageBoxButton
    {
        /// <summary>
        /// The button type is OK
        /// </summary>
        OK,

        /// <summary>
        /// The button type is OK and Cancel
        /// </summary>
        OKCancel,

        /// <summary>
        /// The button type is Yes and No
        /// </summary>
        YesNo,


        /// <summary>
        /// The button type is YesNoCancel
        /// </summary>
        YesNoCancel
    }

    /// <summary>
    /// Specifies the MessageBoxResult
    /// </summary>
    public enum MessageBoxResult
    {
        /// <summary>
        /// The button is OK
        /// </summary>
        OK,


        /// <summary>
        /// The button is Cancel.
        /// </summary>
        Cancel,

        /// <summary>
        /// The button is Yes
        /// </summary>
        Yes,

        /// <summary>
        /// The button is No
        /// </summary>
        No,

        /// <summary>
        /// The button is None
        /// </summary>
        None
    }
}
