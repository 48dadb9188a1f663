/*
 * Groups buttons so that the active one is non-interactable and the others are interactable. When
 * listening is on, each click sets activeButton, which raises OnActiveButtonChanged with the
 * button and its index only if the selection changed. SetActiveButtonAt changes interactability by
 * index without changing the selection or raising the event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class RadioButtons : MonoBehaviour
    {
        [SerializeField]
        protected Button[] buttons;
        [SerializeField]
        protected bool listenToButtons;

        protected Button selectedButton;

        public delegate void ActiveButtonChangedDelegate(Button button, int idx);

        /// <summary>
        /// Starts as an empty handler so invoking it needs no subscribers.
        /// </summary>
        public ActiveButtonChangedDelegate OnActiveButtonChanged = (Button button, int idx) => { };

        public virtual Button activeButton 
        {
            get { return selectedButton; }
            set 
            {
                if (selectedButton != value)
                {
                    selectedButton = value;
                    DispatchActiveButtonChanged();
                }

                // Runs even when the selection is unchanged; null leaves every button
                // interactable.
                for (var i = 0; i < buttons.Length; i++)
                {
                    buttons[i].interactable = (buttons[i] != value);
                }
            }
        }

        /// <summary>
        /// buttonsのIndex指定で、interactableを設定する
        /// </summary>
        /// <param name="index">対象配列。buttonsの要素番号を指定。</param>
        public virtual void SetActiveButtonAt(int index)
        {
            for (var i = 0; i < buttons.Length; i++)
            {
                // An index outside the array leaves every button interactable.
                buttons[i].interactable = (i != index);
            }
        }

        public virtual List<Button> Buttons
        {
            set
            {
                // Copies into a new array; the getter likewise returns a new list.
                buttons = value.ToArray();
            }
            get { return buttons.ToList(); }
        }

        protected virtual void Awake()
        {
            Initialize();
        }

        public virtual void Initialize()
        {
            if (!listenToButtons)
            {
                return;
            }

            // Each call adds another listener per button, so repeated calls without StopListening
            // stack handlers.
            foreach (Button btn in buttons)
            {
                Button lambdaButton = btn;
                btn.onClick.AddListener(() => { OnClick(lambdaButton); });
            }
        }

        public virtual void Initialize(List<Button> buttons)
        {
            // Clears listeners on the old buttons before the array is replaced.
            StopListening();

            this.Buttons = buttons;
            this.listenToButtons = true;

            Initialize();
        }

        public virtual void StopListening()
        {
            foreach (Button btn in buttons)
            {
                // RemoveAllListeners drops every runtime listener on the button, including ones
                // added elsewhere.
                btn.onClick.RemoveAllListeners();
            }
        }

        protected virtual void OnClick(Button sender)
        {
            activeButton = sender;
        }

        protected virtual void DispatchActiveButtonChanged()
        {
            if (OnActiveButtonChanged != null)
            {
                // The index is -1 when the selection is null or not in buttons.
                OnActiveButtonChanged(selectedButton, Array.IndexOf(buttons, selectedButton));
            }
        }
    }
}
