namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Numbering starts at 1 and continues implicitly, from Upcoming = 1 to Failed = 6.
    /// </summary>
    public enum QuestState {
        Upcoming = 1,    // program not started yet
        Open,            // can be accepted
        Accepted,        // has been accepted
        Completed,       // criteria met, rewards not yet claimed
        Expired,         // can not be accepted
        Failed,          // can not be accepted - ran out of time or number of tries
    }
}
