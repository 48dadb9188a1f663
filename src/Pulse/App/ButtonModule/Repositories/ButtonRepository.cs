/*
 * Orders button input into down, then up, then click, with at most one button id held at any
 * moment. Each setter clears the other two ids. After a click, a timer of PRESS_DELAY seconds
 * keeps the click id set, and while it is set DownButton and EnterButton refuse input. When the
 * time scale is zero, the click is dropped immediately instead of waiting for the timer.
 */
using BridaFen.TimeModule;
using UnityEngine;

namespace BridaFen.Pulse.App.ButtonModule.Repositories
{
    public class ButtonRepository : IButtonRepository
    {
        /// <summary>
        /// Sentinel for an empty stage. A real button id of -1 could not be told apart from it.
        /// </summary>
        private const int NO_BUTTON_ID = -1;
        private const float PRESS_DELAY = 0.2f;

        private ITimerFactory _timerFactory;

        private ITimer currentTimer;

        int downButtonId = NO_BUTTON_ID;
        int upButtonId = NO_BUTTON_ID;
        int clickButtonId = NO_BUTTON_ID;

        public ButtonRepository(ITimerFactory timerFactory)
        {
            _timerFactory = timerFactory;
            SetupTimerHandler();
        }

        void SetupTimerHandler()
        {
            // Created once and kept for the object's lifetime. It starts stopped and is only
            // started by SetClickButtonId.
            currentTimer = _timerFactory.Create();
            currentTimer.Reset(autorun: false);
            currentTimer.duration = PRESS_DELAY;
            currentTimer.Elapsed += StopClickButton;
            currentTimer.Ticked += Tick;
        }

        /// <summary>
        /// If the game is paused on any tick, the timer is stopped and the click lock is released,
        /// so input is not left blocked.
        /// </summary>
        void Tick(float delta)
        {
            if(Time.timeScale == 0.0f)
            {
                currentTimer.Reset(autorun: false);
                StopClickButton();
            }
        }

        void SetDownButton(int id)
        {
            clickButtonId = NO_BUTTON_ID;
            upButtonId = NO_BUTTON_ID;
            downButtonId = id;
        }

        void SetUpButton(int id)
        {
            clickButtonId = NO_BUTTON_ID;
            downButtonId = NO_BUTTON_ID;
            upButtonId = id;
        }

        void SetClickButtonId(int id)
        {
            downButtonId = NO_BUTTON_ID;
            upButtonId = NO_BUTTON_ID;
            clickButtonId = id;
            // At time scale zero the click is cleared at once. Otherwise the timer restarts, and
            // its Elapsed event clears the click after PRESS_DELAY.
            if(Time.timeScale == 0.0f)
                StopClickButton();
            else
                currentTimer.Reset(autorun: true);
        }

        void StopClickButton()
        {
            clickButtonId = NO_BUTTON_ID;
        }

        public bool EnterButton(int id)
        {
            // True for the button currently held down, or when nothing is held, but false whenever
            // a click is locked. Example: with button 3 down, EnterButton(5) is false.
            return (downButtonId == id || downButtonId == NO_BUTTON_ID) && clickButtonId == NO_BUTTON_ID;
        }

        public bool ExitButton(int id)
        {
            return true;
        }

        public bool ClickButton(int id)
        {
            // Only the most recently released button can complete a click. Success also starts the
            // click lock.
            if (upButtonId == id)
            {
                SetClickButtonId(id);
                return true;
            }
            return false;
        }

        public bool UpButton(int id)
        {
            // Returns true whether or not the id matches. Only a matching held button moves on to
            // the up stage.
            if (downButtonId == id)
            {
                SetUpButton(id);
                return true;
            }
            return true;
        }

        public bool DownButton(int id)
        {
            // A pending up id does not block a new press. Example: after UpButton(4),
            // DownButton(7) succeeds and clears id 4, so ClickButton(4) then returns false.
            if (downButtonId == NO_BUTTON_ID && clickButtonId == NO_BUTTON_ID)
            {
                SetDownButton(id);
                return true;
            }
            return false;
        }

        public void Reset()
        {
            clickButtonId = NO_BUTTON_ID;
            upButtonId = NO_BUTTON_ID;
            downButtonId = NO_BUTTON_ID;
            // Clears every stage and leaves the timer stopped rather than restarting it.
            currentTimer.Reset(autorun: false);
        }
    }
}
