/*
 * Plays a movie through a MediaPlayerCtrl and reports when it ends. Play attaches an error handler
 * and the optional end callback to the player. A coroutine then waits for the player to
 * initialise, loads the file, waits for the READY state and starts playback. A playback error and
 * Skip both fire the player's OnEnd delegate, so listeners get the same signal for an error, a
 * skip or the player's own end.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class EasyMovieController : MonoBehaviour
  {
    [SerializeField]
    private MediaPlayerCtrl easyMovieMediaPlayerController;

    public void Play(string fileName, MediaPlayerCtrl.VideoEnd onMovieEndCallback = null)
    {
      RegisterForMovieEnd(onMovieEndCallback);
      StartCoroutine(PlayRoutine(fileName));
    }

    public void Skip()
    {
      easyMovieMediaPlayerController.Stop();
      DispatchOnEnd();
    }

    private IEnumerator PlayRoutine(string fileName)
    {
      // Load is not issued until the player reports it is initialised; each check waits one frame.
      while (!easyMovieMediaPlayerController.m_bInit)
      {
        yield return null;
      }

      easyMovieMediaPlayerController.Load(fileName);

      while (easyMovieMediaPlayerController.GetCurrentState() != MediaPlayerCtrl.MEDIAPLAYER_STATE.READY)
      {
        yield return null;
      }

      PlayInternal(fileName);
    }

    private void RegisterForMovieEnd(MediaPlayerCtrl.VideoEnd onMovieEndCallback)
    {
      easyMovieMediaPlayerController.OnVideoError += HandleMovieError;

      if (onMovieEndCallback == null)
      {
        return;
      }
      easyMovieMediaPlayerController.OnEnd += onMovieEndCallback;
    }

    private void PlayInternal(string fileName)
    {
      // An empty name keeps the file name already set on the player.
      if (!string.IsNullOrEmpty(fileName))
      {
        easyMovieMediaPlayerController.m_strFileName = fileName;
      }

      easyMovieMediaPlayerController.Play();
    }

    private void HandleMovieError(MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCode, MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCodeExtra)
    {
      DispatchOnEnd();
    }

    private void DispatchOnEnd()
    {
      // Skipped when nothing is subscribed, so Skip with no callback only stops playback.
      if (easyMovieMediaPlayerController.OnEnd != null)
      {
        easyMovieMediaPlayerController.OnEnd();
      }
    }
  }
}
