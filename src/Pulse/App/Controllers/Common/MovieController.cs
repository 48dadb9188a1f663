/*
 * Plays a full-screen movie from moviePath through Unity's Handheld API, using the serialized
 * background colour, control mode and scaling mode. With playOnAwake set it starts in Awake, and
 * Play(path) stores the new path before playing.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class MovieController : MonoBehaviour
  {
    public string moviePath;
    public bool playOnAwake;
    public Color bgColor = Color.black;
    public FullScreenMovieControlMode controlMode = FullScreenMovieControlMode.CancelOnInput;
    public FullScreenMovieScalingMode scalingMode = FullScreenMovieScalingMode.Fill;

    private void Awake()
    {
      if (playOnAwake)
      {
        Play();
      }
    }

    public void Play()
    {
      Handheld.PlayFullScreenMovie(moviePath, bgColor, controlMode, scalingMode);
    }

    public void Play(string path)
    {
      moviePath = path;
      Play();
    }
  }
}
