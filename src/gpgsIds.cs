/*
 * Holds string constants used as identifiers for five achievements and one leaderboard; C#
 * compiles const values directly into the code that uses them.
 */
using UnityEngine;

public static class GPGSIds
{
    public const string achievement_a1 = "ACHIEVEMENT_ID_PLACEHOLDER_1";
    public const string achievement_a2 = "ACHIEVEMENT_ID_PLACEHOLDER_2";
    public const string achievement_a3 = "ACHIEVEMENT_ID_PLACEHOLDER_3";
    public const string achievement_a4 = "ACHIEVEMENT_ID_PLACEHOLDER_4";
    public const string achievement_a5 = "ACHIEVEMENT_ID_PLACEHOLDER_5";
    public const string leaderboard_bullets = "LEADERBOARD_ID_PLACEHOLDER";
}
