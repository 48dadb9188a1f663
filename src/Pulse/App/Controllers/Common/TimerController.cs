/*
 * Counts a duration down to zero and renders the remaining time into an ExtendedTextController in
 * one of several formats, optionally blinking the colon. StartTimer records the server start time
 * and length, then sets Duration, which clamps the value, toggles the colon and redraws. It then
 * runs TimerRoutine on the shared CoroutineRunner, which subtracts frame time, redraws, and raises
 * the tick and finished events. Because that runner owns the routine rather than this component,
 * OnDisable and OnDestroy stop it explicitly. OnEnable or a resume from pause restarts it from
 * server time minus the recorded start.
 */
using System;
using System.Collections;
using UnityEngine;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App.Tools.CoroutineRunner;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class TimerController : MonoBehaviour
  {
    public delegate void TimerFinishedDelegate();
    /// <summary>
    /// Raised once when the routine's countdown reaches zero; ResetOnTimerFinished replaces every
    /// handler subscribed to it.
    /// </summary>
    public event TimerFinishedDelegate TimerFinished;
    /// <summary>
    /// Receives the remaining seconds after each frame of the running routine.
    /// </summary>
    public event Action<double> TimerTickEvent;

    [SerializeField]
    public TimerFormat Format = TimerFormat.TwoHighest;
    [SerializeField]
    public ExtendedTextController Text;
    /// <summary>
    /// Seconds per colon toggle, used both by the routine's blink countdown and by the Duration
    /// setter's step counting.
    /// </summary>
    [SerializeField]
    public double blinkStep = 0.5;
    [SerializeField]
    public GameObject ActiveDisplay;
    [SerializeField]
    public bool blinkColon;

    public enum TimerFormat
    {
      HoursAndMinutes,
      Seconds,
      DayHoursMinutesAndSeconds,
      HoursMinutesAndSeconds,
      DayHoursAndMinutes,
      TwoHighest,
      WeeksAndDays,
      DaysAndHours,
      HoursAndMins,
      MinutesAndSeconds,
    }

    public void Show()
    {
      Text.Show();
    }

    public void Hide()
    {
      Text.Hide();
    }

    /// <summary>
    /// Together with originalDuration, lets the remaining time be rebuilt from the server clock
    /// after a pause or re-enable; originalDuration 0 marks a timer that is not started or has
    /// already finished.
    /// </summary>
    private DateTime startingDateTime;
    private bool _showColon = true;
    private double originalDuration;
    private double _duration;
    private Coroutine _timerRoutine = null;

    /// <summary>
    /// Seconds left until the routine next toggles the colon and redraws; while blinkColon is off
    /// it stays at 0, so every frame redraws.
    /// </summary>
    private double _blinkTimer = 0;
    /// <summary>
    /// Duration value at the last colon toggle made by the setter.
    /// </summary>
    private double _lastBlinkDuration = 0;

    public virtual double Duration
    {
      set
      {
        // Negative values, such as a resume long after the end, clamp to 0.
        _duration = Math.Max(0, value);

        if (blinkColon)
        {
          // One toggle per whole blinkStep moved since the last toggle: with step 0.5, going from
          // 10 to 8.9 gives diff 1.1 and two toggles (0.1 left over), so the colon ends where it
          // began.
          var diff = Math.Abs(_lastBlinkDuration - _duration);

          while (diff >= blinkStep)
          {
            _showColon = !_showColon;
            _lastBlinkDuration = _duration;

            diff -= blinkStep;
          }
        }

        SetTime();

        EnableActiveDisplay = _duration > 0;
      }
    }

    public bool EnableActiveDisplay
    {
      set
      {
        if (this.ActiveDisplay)
        {
          this.ActiveDisplay.SetActive(value);
        }
      }
    }

    public bool EnableColon
    {
      set
      {
        _showColon = value;
      }
    }

    protected virtual void SetTime()
    {
      // Unity's overloaded object check: with no text controller assigned, nothing is formatted or
      // drawn.
      if (this.Text)
      {
        TimeSpan time = TimeSpan.FromSeconds(_duration);
        string timeString = string.Empty;

        switch (Format)
        {
          case TimerFormat.HoursAndMinutes:
            {
              timeString = HoursAndMinutesFormat(time);
              break;
            }
          case TimerFormat.Seconds:
            {
              timeString = SecondsFormat(time);
              break;
            }
          case TimerFormat.DayHoursMinutesAndSeconds:
            {
              timeString = DayHoursMinutesAndSecondsFormat(time);
              break;
            }
          case TimerFormat.HoursMinutesAndSeconds:
            {
              timeString = HoursMinutesAndSecondsFormat(time);
              break;
            }
          case TimerFormat.DayHoursAndMinutes:
            {
              timeString = DayHoursAndMinutesFormat(time);
              break;
            }
          case TimerFormat.TwoHighest:
            {
              timeString = TwoHighestFormat(time);
              break;
            }
          case TimerFormat.WeeksAndDays:
            {
              timeString = WeeksAndDaysFormat(time);
              break;
            }
          case TimerFormat.DaysAndHours:
            {
              timeString = DaysAndHoursFormat(time);
              break;
            }
          case TimerFormat.HoursAndMins:
            {
              timeString = HoursAndMinsFormat(time);
              break;
            }
          case TimerFormat.MinutesAndSeconds:
            {
              timeString = MinutesAndSecondsFormat(time);
              break;
            }
        }

        this.Text.Value = timeString;
      }
    }

    private string HoursAndMinutesFormat(TimeSpan time)
    {
      // Under one minute this falls back to two-digit seconds, so 42 s shows "42".
      if (time.TotalMinutes >= 1)
      {
        if (_showColon)
        {
          return String.Format("{0:D2}:{1:D2}", time.Hours, time.Minutes);
        }
        else
        {
          // The colon is still emitted but colored fully transparent via rich text, so it keeps
          // its width and the digits do not shift while blinking.
          return String.Format("{0:D2}<color=#00000000>:</color>{1:D2}", time.Hours, time.Minutes);
        }
      }
      return SecondsFormat(time);
    }

    private string SecondsFormat(TimeSpan time)
    {
      return String.Format("{0:D2}", time.Seconds);
    }

    private string DayHoursMinutesAndSecondsFormat(TimeSpan time)
    {
      return String.Format("{0:D2}d {1:D2}:{2:D2}:{3:D2}", time.Days, time.Hours, time.Minutes, time.Seconds);
    }

    private string HoursMinutesAndSecondsFormat(TimeSpan time)
    {
      // TotalHours lets hours exceed 23: 90061 s gives "25:01:01".
      return String.Format("{0:D2}:{1:D2}:{2:D2}", (int)time.TotalHours, time.Minutes, time.Seconds);
    }

    private string DayHoursAndMinutesFormat(TimeSpan time)
    {
      return String.Format("{0:D2}d {1:D2}h {2:D2}m", time.Days, time.Hours, time.Minutes);
    }

    private string WeeksAndDaysFormat(TimeSpan time)
    {
      // Whole weeks and leftover days come from TimeSpan extension methods.
      return String.Format("{0}w {1}d", time.GetWeeks(), time.GetRemainingWeekDays());
    }

    private string DaysAndHoursFormat(TimeSpan time)
    {
      return String.Format("{0}d {1}h", time.Days, time.Hours);
    }

    private string HoursAndMinsFormat(TimeSpan time)
    {
      return String.Format("{0}h {1}m", (int)time.TotalHours, time.Minutes);
    }

    private string MinutesAndSecondsFormat(TimeSpan time)
    {
      return String.Format("{0}m {1}s", (int)time.TotalMinutes, time.Seconds);
    }

    /// <summary>
    /// Picks the two largest units in use: with no whole weeks, 3725 s has Days 0 and Hours 1, so
    /// it shows "1h 2m"; 65 s falls through to "1m 5s".
    /// </summary>
    private string TwoHighestFormat(TimeSpan time)
    {
      if (time.GetWeeks() > 0)
      {
        return WeeksAndDaysFormat(time);
      }
      else if (time.Days > 0)
      {
        return DaysAndHoursFormat(time);
      }
      else if (time.Hours > 0)
      {
        return HoursAndMinsFormat(time);
      }

      return MinutesAndSecondsFormat(time);
    }

    public void StartTimer(double duration)
    {
      // Records the server start time and full length so OnEnable and the pause resume can
      // recompute what is left.
      startingDateTime = ServerTime.CurrentServerTimeUTC;
      originalDuration = duration;
      // Any running countdown is stopped before the new duration is applied, so the active display
      // state set by Duration is kept.
      StopTimer();
      Duration = duration;
      _timerRoutine = CoroutineRunner.instance.StartCoroutine(TimerRoutine());
    }

    public void StopTimer()
    {
      if (_timerRoutine != null)
      {
        CoroutineRunner.instance.StopCoroutine(_timerRoutine);
        _timerRoutine = null;
      }

      EnableActiveDisplay = false;
    }

    private IEnumerator TimerRoutine()
    {
      // Each pass removes the last frame's scaled Time.deltaTime, clamped at 0, and the loop ends
      // on the pass that reaches 0.
      while (_duration > 0)
      {
        float dt = Time.deltaTime;
        _duration -= dt;
        _duration = Math.Max(0, _duration);

        _blinkTimer -= dt;
        _blinkTimer = Math.Max(0, _blinkTimer);

        // Redraws only when the blink countdown expires: with blinkColon on and blinkStep 0.5 that
        // is about every half second, toggling the colon each time.
        if (_blinkTimer <= 0)
        {
          if (blinkColon)
          {
            _showColon = !_showColon;
            _blinkTimer = blinkStep;
          }

          SetTime();
        }

        // The tick event fires after the frame ends, carrying the value computed before the wait.
        yield return new WaitForEndOfFrame();

        if (TimerTickEvent != null)
        {
          TimerTickEvent(_duration);
        }
      }

      // Clearing both marks the timer finished, so OnEnable will not restart it and StopTimer has
      // nothing to stop.
      _timerRoutine = null;
      originalDuration = 0;

      if (TimerFinished != null)
      {
        TimerFinished();
      }

      EnableActiveDisplay = false;
    }

    private void OnApplicationPause(bool paused)
    {
      // Acts only on resume with a routine running. Started at 600 s and resumed 120 s of server
      // time later, Duration becomes 480; if more than 600 s passed, Duration clamps to 0 and the
      // new routine finishes on its first step, raising TimerFinished.
      if (!paused && _timerRoutine != null)
      {
        // Stopping first also nulls the handle, so the old routine is not left running next to the
        // new one.
        StopTimer();

        double elapsedSeconds = ServerTime.CurrentServerTimeUTC.Subtract(startingDateTime).TotalSeconds;

        Duration = originalDuration - elapsedSeconds;

        _timerRoutine = CoroutineRunner.instance.StartCoroutine(TimerRoutine());
      }
    }

    private void OnDisable()
    {
      // Stops the shared-runner routine while keeping originalDuration and the start time for
      // OnEnable.
      StopTimer();
    }

    private void OnEnable()
    {
      // Only timers that have been started and not yet finished are resumed on enable.
      if (originalDuration > 0)
      {
        StopTimer();

        // Same recomputation as the pause handler: remaining time is measured on the server clock,
        // so time spent disabled counts.
        double elapsedSeconds = ServerTime.CurrentServerTimeUTC.Subtract(startingDateTime).TotalSeconds;

        Duration = originalDuration - elapsedSeconds;

        _timerRoutine = CoroutineRunner.instance.StartCoroutine(TimerRoutine());
      }
    }

    private void OnDestroy()
    {
      StopTimer();
    }

    public virtual void ResetOnTimerFinished(TimerFinishedDelegate action)
    {
      // Assigning a no-op delegate drops all earlier subscribers, leaving just that no-op and the
      // given action.
      TimerFinished = () => { };
      TimerFinished += action;
    }
  }
}
