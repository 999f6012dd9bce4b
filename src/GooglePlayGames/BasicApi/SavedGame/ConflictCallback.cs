using UnityEngine;


namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Defines a callback that is used in a manually-resolved conflict.  All parameters are required.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
        byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
