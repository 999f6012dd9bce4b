using System;


namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A snapshot of the information stored in the cloud about an open save.
    /// </summary>
    public interface ISavedGameMetadata {

        /// <summary>
        /// Determines whether this saved data object is actually open.  Should always be true within the
        /// callback for <c>OpenWithAutomaticConflictResolution</c> or as the resolution to an explicit
        /// conflict.
        /// </summary>
        /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
        bool IsOpen {get;}

        /// <summary>
        /// Gets the file name associated with the cloud save slot.
        /// </summary>
        /// <value>The filename.</value>
        string Filename { get; }

        /// <summary>
        /// Gets the description associated with the cloud save slot.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the URL for a user-visible icon representing the saved data.
        /// </summary>
        /// <value>The cover image URL.</value>
        string CoverImageURL {get;}

        /// <summary>
        /// Gets the total amount of time played (along this branch) for this save.
        /// Can also be used to help resolve conflicts.
        /// </summary>
        /// <value>Total amount of time the save has been played.</value>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the last modified timestamp associated with the save. 
        /// </summary>
        /// <value>The last modified timestamp.</value>
        DateTime LastModifiedTimestamp { get; }
    }
}
