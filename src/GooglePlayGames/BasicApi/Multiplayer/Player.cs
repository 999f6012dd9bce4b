namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A class representing a player of a multiplayer match.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        /// <summary>
        /// Do not use. Instead use
        /// <see cref="Multiplayer.Participant.Player"/>.
        /// </summary>
        internal Player(string displayName, string playerId, string avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
