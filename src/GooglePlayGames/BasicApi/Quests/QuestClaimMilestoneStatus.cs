namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// The status of the claiming of a Quest Milestone
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// Success is 0 here, so an uninitialized status reads as a success.
        /// </summary>
        Success,
        BadInput,
        InternalError,
        NotAuthorized,
        Timeout,
        MilestoneAlreadyClaimed,
        MilestoneClaimFailed
    }
}
