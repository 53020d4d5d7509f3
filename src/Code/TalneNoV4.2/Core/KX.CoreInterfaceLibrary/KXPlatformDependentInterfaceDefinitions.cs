using System;
using System.Threading.Tasks;

namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    /// <summary>
    /// Store the interface required for each platform to build this project.
    /// </summary>
    public class KXPlatformDependentInterfaceDefinitions
    {
        #region Constructor
        /// <summary>
        /// The class has no members; the interfaces below are what each platform layer implements.
        /// </summary>
        public KXPlatformDependentInterfaceDefinitions()
        {
        }
        #endregion
    }

    #region Interface Definitions

    /// <summary>
    /// Platform implementation of the client; address and port are both passed as strings.
    /// </summary>
    public interface IPMClient
    {
        /// <summary>
        /// IsWindowsAuth and forceInit default to false, so callers that omit them get neither.
        /// </summary>
        Task<PMCLIENT_Result> Initialize(string address, string port, string userName, string password,
            bool IsWindowsAuth = false, bool forceInit = false);

        string Get(string key);

        void Destroy();
    }

    public enum PMCLIENT_Result
    {
        /// <summary>
        /// Only OK is fixed at zero; the rest take 1 to 8 in declaration order, so inserting a
        /// member shifts every value after it.
        /// </summary>
        KMPMC_RESULT_OK = 0,
        KMPMC_RESULT_CONNECTION_ERROR,
        KMPMC_RESULT_AUTHENTICATION_ERROR,
        KMPMC_RESULT_ACCOUNT_LOCKED_ERROR,
        KMPMC_RESULT_SERVER_LICENSE_INVALID,
        KMPMC_RESULT_SERVER_LICENSE_TRIAL_EXPIRED,
        KMPMC_RESULT_SERVER_INTERNAL_ERROR,
        KMPMC_RESULT_ARGUMENT_ERROR,
        KMPMC_RESULT_INTERNAL_ERROR
    }

    /// <summary>
    /// Defines a property on the CoreInterfaceLibrary that can be implemented at the Platform specific layer
    /// to show and hide progress message with or without status value.
    /// </summary>
    public interface IProgressMessage
    {
        /// <summary>
        /// Show progress indicator.
        /// </summary>
        /// <param name="message">Optional: Initial progress message to display</param>
        void ShowProgressMessage(string message = "", bool isIndeterminate = true);

        /// <summary>
        /// Change the displayed progress message
        /// </summary>
        /// <param name="message">The new message to display</param>
        void ChangeMessage(string message);

        /// <summary>
        /// Hide the progress indicator. 
        /// This will also reset the IsIndeterminate flag and Progress value to their default values.
        /// </summary>
        void HideProgressMessage();

        /// <summary>
        /// Int value ranging from 0-100. 
        /// Each platform must implement a binding between the the progress and their progress indicator.
        /// </summary>
        int Progress { get; set; }

        /// <summary>
        /// Bool that set whether the progress indicator should be indeterminate or represent a set percentage complete.
        /// </summary>
        bool IsIndeterminate { get; set; }
    }

    /// <summary>
    /// Used to create a loading status object that can be used to app load status.
    /// </summary>
    public interface ILoadStatus
    {
        /// <summary>
        /// Defines the loading status to either On or off.
        /// </summary>
        void Start();

        /// <summary>
        /// Sets the current status of loading.
        /// </summary>
        /// <param name="status">Status to be set on the current load status</param>
        Task SetStatus(string status);

        /// <summary>
        /// Stops loading in the UI
        /// </summary>
        void FinishedLoading();
    }

    #endregion
}

namespace Jalrovik.Driver.Core.InterfaceLibrary.Tools
{
    /// <summary>
    /// Base interface to execute methods on the UI thread.
    /// </summary>
    public interface IUIThreadExecutionContext
    {
        /// <summary>
        /// Executes a method on the UI thread.
        /// </summary>
        /// <param name="action">Method to execute on the UI thread.</param>
        void Execute(Action action);
    }
}
