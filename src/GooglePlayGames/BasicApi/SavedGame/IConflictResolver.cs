using UnityEngine;


namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// An object that can be used to resolve a conflict in Saved Games stored
    /// in the Play Games service.  There should only be one conflict resolver
    /// at a time for a given file (as determined by the PlayGamesPlatform that
    /// created the instance).
    /// </summary>
    public interface IConflictResolver
    {                        
        /// <summary>
        /// Chooses the given metadata and any accompanying data as the resolved metadata for Saved Games.
        /// This method should be called on the <c>resolver</c> object provided by the <c>ConflictCallback</c>.
        /// </summary>
        /// <param name="chosenMetadata">The metadata to use when resolving the conflict.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
