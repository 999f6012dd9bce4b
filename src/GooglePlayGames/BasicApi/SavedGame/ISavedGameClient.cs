using GooglePlayGames.BasicApi.SavedGame;
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Every operation except Delete reports through a callback, so Delete's outcome is never
    /// reported. ReadBinaryData needs metadata whose IsOpen is true, which the open calls supply
    /// through their callbacks. maxDisplayedSavedGames is unsigned, so a negative count cannot be
    /// passed. The selection UI reports SelectUIStatus; the other calls report
    /// SavedGameRequestStatus.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Open the specified saved data with automatic conflict resolution. In the event of a conflict this method will
        /// resolve the conflict without user intervention.  The completedCallback is invoked upon completion,  the metadata
        /// supplied will indicate if the file is open or not, 
        /// </summary>		
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Open the specified saved data with explicit conflict resolution by the caller, a conflict callback is required
        /// to process any conflicts.  If prefetchDataOnConflict is set to true the data buffers will be populated before calling
        /// the conflict handler.
        /// <para>
        /// Note that each time the conflictCallback is called the original metadata and original data buffers passed to the
        /// callback will both be updated.  The conflictResolver can then use the Resolve method to define the new contents/metadata
        /// to use in the save. For example:
        /// </para>
        /// <para>
        /// function OnConflict(resolver, original, originalData, unmerged, unmergedData)
        /// {
        ///     var backupDocMetadata = resolver.Resolve(unmerged, unmergedData);
        /// }
        /// </para>
        /// <para>
        /// Once this method completes (via its completedCallback parameter) the metadata provided will indicate if the file
        /// is now open or if an error occurred.
        /// </para>
        /// </summary>
        void OpenWithManualConflictResolution(string filename, DataSource source,
            bool prefetchDataOnConflict,
            ConflictCallback conflictCallback,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// Reads the binary data of a saved game. This method should only be called if metadata.IsOpen is true
        /// </summary>
        void ReadBinaryData(ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Show the standard saved game selection UI. For a new game, pass in true for showCreateSaveUI.
        /// </summary>
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames,
            bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Commits the specified updates as part of the commit saved data specification.
        /// </summary>
        void CommitUpdate(ISavedGameMetadata metadata,
            SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Fetchs all of the saved games stored in Play Games
        /// </summary>
        void FetchAllSavedGames(DataSource source,
            Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Delete the saved data of the specified metadata.
        /// </summary>
        /// <param name="metadata">Metadata.</param>
        void Delete(ISavedGameMetadata metadata);
    }
}
