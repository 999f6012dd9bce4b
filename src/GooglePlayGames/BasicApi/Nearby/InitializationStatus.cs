namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// There are no explicit values, so Success is 0 and a defaulted InitializationStatus reads as
    /// success.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// The driver successfully initialized.
        /// </summary>
        Success,

        /// <summary>
        /// The driver failed to initialize because Nearby Connections is not
        /// enabled for the application.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// The driver failed to initialize because it has encountered an internal
        /// error.
        /// </summary>
        InternalError
    }
}
