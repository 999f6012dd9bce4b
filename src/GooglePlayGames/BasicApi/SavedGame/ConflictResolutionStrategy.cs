using UnityEngine;


namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The behavior to use when automatically resolving a conflict.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// With implicit values, UseLongestPlaytime is 0 and therefore the default strategy.
        /// </summary>
        UseLongestPlaytime,
        UseOriginal,
        UseUnmerged
    }
}
