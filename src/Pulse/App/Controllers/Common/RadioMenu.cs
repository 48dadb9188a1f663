/*
 * Shows one submenu at a time under a menu root and remembers earlier submenus on a stack for back
 * navigation. Every change goes through the CurrentSubmenu setter, which hides all submenus,
 * activates the chosen one, points the scroll view at it, sets the title text and raises
 * OnMenuChangedEvent; a null value instead hides the whole menu. PushSubmenu saves the current
 * submenu before switching, GoToSubmenu switches without saving, and GoToPreviousSubmenu pops back
 * or hides the menu when the stack is empty. Awake opens the root submenu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

namespace BridaFen.Pulse.App.Controllers.Common
{
    /// <summary>
    /// Closed over RadioSubmenu so it can be added as a component, which a generic MonoBehaviour
    /// cannot.
    /// </summary>
    public class RadioMenu : RadioMenu<RadioSubmenu> { }

    /**
        constraint SUBMENU_TYPE : RadioSubmenu
     */
    public class RadioMenu<SUBMENU_TYPE> : MonoBehaviour where SUBMENU_TYPE : RadioSubmenu
    {
        [SerializeField]
        protected ExtendedTextController submenuTitleText;

        [SerializeField]
        protected Transform menuRoot;

        [SerializeField]
        protected SUBMENU_TYPE rootSubmenu;

        [SerializeField]
        protected ScrollRect menuScrollRect;


        [SerializeField]
        protected SUBMENU_TYPE[] submenuList;

        // 外部のコードから選択出来るように
        [SerializeField]
        protected RadioButtons radioButtons;

        /// <summary>
        /// Not cleared when null is assigned, so it still names the last shown submenu while the
        /// menu is hidden.
        /// </summary>
        private SUBMENU_TYPE currentSubmenu;

        private Stack<SUBMENU_TYPE> submenuStack = new Stack<SUBMENU_TYPE>();

        public System.Action<SUBMENU_TYPE> OnMenuChangedEvent;

        public virtual bool MenuEnabled
        {
            get
            {
                return menuRoot.gameObject.activeSelf;
            }
            set
            {
                menuRoot.gameObject.SetActive(value);
            }
        }

        protected virtual string SubmenuTitleText
        {
            set
            {
                if (submenuTitleText == null)
                {
                    return;
                }

                // The title goes in as the controller's value, keeping its prefix and suffix.
                submenuTitleText.Value = value;
            }
        }

        public virtual SUBMENU_TYPE CurrentSubmenu
        {
            get
            {
                return currentSubmenu;
            }
            protected set
            {
                if (value == null)
                {
                    // Hiding the root is the only effect; the stack and current submenu stay.
                    MenuEnabled = false;
                }
                else
                {
                    currentSubmenu = value;

                    if (menuScrollRect != null)
                    {
                        // Scroll content follows the shown submenu.
                        menuScrollRect.content = value.transform as RectTransform;
                    }
                    SubmenuTitleText = value.Title;

                    // 初期化されていなかった場合は、ここで行う
                    if (submenuList == null || submenuList.Length == 0)
                    {
                        // Includes inactive children, in hierarchy order.
                        submenuList = Submenus;
                    }

                    // サブメニューの全てを非アクティブにしてから
                    // 必要なサブメニューのみをアクティブにする
                    for (var i = 0; i < submenuList.Length; i++)
                    {
                        submenuList[i].gameObject.SetActive(false);
                    }

                    value.gameObject.SetActive(true);

                    if(OnMenuChangedEvent != null)
                    {
                        OnMenuChangedEvent(currentSubmenu);
                    }
                }
            }
        }

        protected virtual SUBMENU_TYPE[] Submenus
        {
            get
            {
                return menuRoot.GetComponentsInChildren<SUBMENU_TYPE>(true);
            }
        }

        private int GetSubMenuIndex(SUBMENU_TYPE subMenu)
        {
            for (int i = 0; i < submenuList.Length; i++)
            {
                if (submenuList[i] == subMenu)
                {
                    return i;
                }
            }
            // An unknown submenu maps to index 0.
            return 0;
        }

        /// <summary>
        /// サブメニューを押下前のメニューに戻る。
        /// </summary>
        public virtual void GoToPreviousSubmenu()
        {
            if (submenuStack.Count > 0)
            {
                CurrentSubmenu = submenuStack.Pop();
            }
            else
            {
                CurrentSubmenu = null;
            }
        }

        /// <summary>
        /// 現在のサブメニューから指定したサブメニューに移動する。
        /// </summary>
        /// <param name="menu"></param>
        public virtual void GoToSubmenu(SUBMENU_TYPE menu)
        {
            // Drops a top stack entry equal to the current submenu, so going back does not return
            // to the submenu being left.
            if ((submenuStack.Count > 0) && (CurrentSubmenu == submenuStack.Peek()))
            {
                submenuStack.Pop();
            }

            CurrentSubmenu = menu;
        }

        public virtual void GotoSubMenuAndRefreshButtons(SUBMENU_TYPE menu)
        {
            GoToSubmenu(menu);
            // The button index is the submenu's position in submenuList, so the two arrays must be
            // in the same order; SetActiveButtonAt raises no change event, so this does not
            // re-enter navigation.
            radioButtons.SetActiveButtonAt(GetSubMenuIndex(CurrentSubmenu));
        }

        /// <summary>
        /// 現在のサブメニューから指定したサブメニューに移動する。<br />
        /// 
        /// </summary>
        /// <param name="menu"></param>
        public virtual void PushSubmenu(SUBMENU_TYPE menu)
        {
            // NOTE: 現在のメニューの状態を保存します。
            if (CurrentSubmenu != null)
            {
                submenuStack.Push(CurrentSubmenu);
            }

            CurrentSubmenu = menu;
        }

        public virtual SUBMENU_TYPE[] GetAllSubMenus()
        {
            // The array itself, not a copy; null or empty until filled by serialization or the
            // first non-null CurrentSubmenu.
            return submenuList;
        }

        protected virtual void Awake()
        {
            CurrentSubmenu = rootSubmenu;
        }

    }
}
