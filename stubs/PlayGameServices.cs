// Stand-in for the Google Play Games sign-in plug-in (Prime31.PlayGameServices): there is no
// sign-in service here, so the player is never signed in; each call logs what it was asked.
using UnityEngine;

namespace Prime31
{
    public enum GPGSnapshotConflictPolicy { MOST_RECENTLY_MODIFIED }

    public static class PlayGameServices
    {
        public static void authenticate() { Debug.Log("PlayGameServices.authenticate"); }
        public static bool isSignedIn() { return false; }
        public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Debug.Log("PlayGameServices.unlockAchievement " + achievementId); }
        public static void showAchievements() { Debug.Log("PlayGameServices.showAchievements"); }
        public static void showLeaderboard(string leaderboardId) { Debug.Log("PlayGameServices.showLeaderboard " + leaderboardId); }
        public static void submitScore(string leaderboardId, long score) { Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score); }
        public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete) { Debug.Log("PlayGameServices.showSnapshotList " + title); }
        public static void loadSnapshot(string snapshotName) { Debug.Log("PlayGameServices.loadSnapshot " + snapshotName); }

        /// <summary>
        /// The bytes are only logged and stored nowhere, so loadSnapshot never gets them back,
        /// unlike the real service, which saves them to the player's cloud.
        /// </summary>
        public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
        {
            Debug.Log("PlayGameServices.saveSnapshot " + snapshotName + " " + System.Text.Encoding.UTF8.GetString(data) + " (" + description + ", " + conflictPolicy + ")");
        }
    }
}
