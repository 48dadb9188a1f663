/*
 * Social calls to the game platform: sign in and out, an authentication flag, unlocking
 * achievements with progress or incrementing them by steps, reporting scores and showing
 * achievements. Every success and error callback defaults to null, so each one can be left out.
 */
using System;

namespace BridaFen.Infraestructure.SocialeModule.Services {
    public interface ISocialService {
        bool IsAuthenticated { get; }

        void SignIn(Action onSuccessCallback = null, Action onErrorCallback = null);
        void SignOut();
        void UnlockAchievement(string achievementId, float achievementProgress, Action onSuccessCallback = null,
            Action onErrorCallback = null);
        void IncrementAchievement(string achievementId, int steps, Action onSuccessCallback = null,
            Action onErrorCallback = null);
        void ReportScore(string leaderboardID, int score, Action onSuccessCallback = null,
            Action onErrorCallback = null);
        void ShowAchievements();
    }
}
