#if UNITY_IOS
#endif

#if UNITY_ANDROID
using GooglePlayGames;
#endif

using System;

namespace BridaFen.Infraestructure.SocialeModule.Services
{
    public class SocialService : ISocialService
    {
        #region interface

        public bool IsAuthenticated
        {
            get { return UnityEngine.Social.localUser.authenticated; }
        }

        public void SignIn(Action onSuccessCallback = null, Action onErrorCallback = null)
        {
            #if UNITY_ANDROID
            PlayGamesPlatform.Activate();
            #endif

            UnityEngine.Social.localUser.Authenticate(delegate(bool success)
                {
                    if (success)
                    {
                        string signInSuccsessDetails = "Username: " + UnityEngine.Social.localUser.userName
                            + " User ID: " + UnityEngine.Social.localUser.id
                            + "IsUnderage: " + UnityEngine.Social.localUser.underage;

                        UnityUtils.UnityLogger.LogInfo(signInSuccsessDetails);

                        if (onSuccessCallback != null)
                        {
                            onSuccessCallback();
                        }
                    }
                    else
                    {
                        UnityUtils.UnityLogger.LogInfo("Did not authenticate");
                    
                        if(onErrorCallback != null)
                        {
                            onErrorCallback();
                        }
                    }
                }
            );
        }

        public void SignOut()
        {
            if (!IsAuthenticated)
            {
                UnityUtils.UnityLogger.LogInfo("User is not signed in and trying to sign out");
                return;
            }

            #if UNITY_ANDROID
            PlayGamesPlatform.Instance.SignOut();
            #endif

            UnityUtils.UnityLogger.LogInfo("Did sign out");
        }
        #endregion

            
        #region achievements
        public void UnlockAchievement(string achievementId, float achievementProgress, Action onSuccessCallback = null, Action onErrorCallback = null)
        {
            if (!IsAuthenticated)
            {
                UnityUtils.UnityLogger.LogInfo("User is not signed in and trying to unlock achivement");
                return;
            }

            UnityEngine.Social.ReportProgress(achievementId, achievementProgress, delegate(bool success)
                {
                    UnityUtils.UnityLogger.LogInfo("Unlock achievement: " + success);

                    if (success && onSuccessCallback != null)
                    {
                        onSuccessCallback();
                    }
                    else if(!success && onErrorCallback != null)
                    {
                        onErrorCallback();
                    }
                }
            );
        }

        public void IncrementAchievement(string achievementId, int steps, Action onSuccessCallback = null, Action onErrorCallback = null)
        {
            if (!IsAuthenticated)
            {
                UnityUtils.UnityLogger.LogInfo("User is not signed in and trying to increase achivement");
                return;
            }

            #if UNITY_ANDROID
			PlayGamesPlatform.Instance.IncrementAchievement(achievementId, steps, delegate(bool success)
                {
                    UnityUtils.UnityLogger.LogInfo("Increment achievement: " + success);

                    if (success && onSuccessCallback != null)
                    {
                        onSuccessCallback();
                    }
                    else if(!success && onErrorCallback != null)
                    {
                        onErrorCallback();
                    }
                }
            );
            #endif
        }
        #endregion

        #region Leaderboards
        public void ReportScore(string leaderboardID, int score, Action onSuccessCallback = null, Action onErrorCallback = null)
        {
            if (!IsAuthenticated)
            {
                UnityUtils.UnityLogger.LogInfo("User is not signed in and trying to post score");
                return;
            }

            UnityEngine.Social.ReportScore(score, leaderboardID, delegate(bool success)
                {
                    UnityUtils.UnityLogger.LogInfo("Post score: " + success);

                    if (success && onSuccessCallback != null)
                    {
                        onSuccessCallback();
                    }
                    else if(!success && onErrorCallback != null)
                    {
                        onErrorCallback();
                    }
                }
            );
        }
        #endregion

        #region UI
        public void ShowAchievements()
        {
            #if !UNITY_EDITOR
            UnityEngine.Social.ShowAchievementsUI();
            #endif
        }
        #endregion
    }
}
