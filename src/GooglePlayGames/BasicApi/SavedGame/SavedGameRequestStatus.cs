namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status of authenticating with cloud save.
    /// Used to determine whether or not cloud save is functioning.
    /// </summary>
    public enum SavedGameRequestStatus {
        /// <summary>
        /// Success is 1 and every failure is negative, so a status above 0 means success; 0 is no
        /// member.
        /// </summary>
        Success        =  1,
        TimeoutError   = -1,
        InternalError  = -2,
        AuthenticationError = -3,
        BadInputError  = -4,
    };
}
