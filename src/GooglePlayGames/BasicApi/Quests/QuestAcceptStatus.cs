namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// The status of the accepting of a Quest
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// Implicit numbering makes Success 0, so a defaulted status reads as success.
        /// </summary>
        Success,
        BadInput,
        InternalError,
        NotAuthorized,
        Timeout,
        QuestNoLongerAvailable,
        QuestNotStarted
    }
}
