/*
 * Holds the open popups as two stacks, one for high-priority requests and one for the rest. The
 * priority stack always takes precedence when peeking, popping, naming the current popup or
 * listing. Push routes each pair by its request's IsHighPriority flag, and Push, Pop and Clear end
 * by raising the model event so attached views can refresh. Removal by controller searches the
 * priority stack first and falls back to the regular one.
 */
using UnityEngine;
using System.Collections.Generic;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.Common;
using System;
using System.Linq;
using BridaFen.MVP.Popups.Base;

namespace BridaFen.MVP.Popups
{
    public class PopupSystemModel : MonoEventModel<PopupSystemModel>
    {
        private LinkedStack<RequestPair> _regularPopUps;
        private LinkedStack<RequestPair> _priorityPopUps;

        private void Awake()
        {
            _regularPopUps = new LinkedStack<RequestPair>();
            _priorityPopUps = new LinkedStack<RequestPair>();
        }

        /// <summary>
        /// A null stack counts as empty, so IsEmpty works even before Awake has created the stacks.
        /// </summary>
        private static bool IsStackEmpty(LinkedStack<RequestPair> popUps)
        {
            if (popUps == null)
                return true;

            return popUps.Count <= 0;
        }

        /// <summary>
        /// Returns null for an empty stack or for a top pair without a request, which lets
        /// CurrentPopup fall through to the regular stack.
        /// </summary>
        private static string GetCurrentPopup(LinkedStack<RequestPair> popUps)
        {
            if (popUps.Count <= 0)
                return null;

            RequestPair pair = popUps.Peek();

            if (pair.Request == null)
                return null;

            return pair.Request.PopupName;
        }

        /// <summary>
        /// Closes the top popup until the stack is empty. Nothing here pops the stack, so each
        /// Close call has to take its pair off this stack for the loop to end.
        /// </summary>
        private static void ClearStack(LinkedStack<RequestPair> popUps)
        {
            while (popUps.Count > 0)
            {
                RequestPair pair = popUps.Peek();
                pair.Response.Controller.Close();
            }
        }

        /// <summary>
        /// Matches the controller by reference and returns the removed pair, or null when the
        /// controller is absent.
        /// </summary>
        private static RequestPair PopFromStack(IPopupController controller, LinkedStack<RequestPair> popUps)
        {
            bool contains = popUps.ContainsInside(item => item.Controller == controller);

            if (!contains)
                return null;

            return popUps.Remove(item => item.Controller == controller);
        }

        private static bool ContainsPopup(LinkedStack<RequestPair> popupList, string popupName)
        {
            return popupList.GetList().Any(pair => pair.Request != null && pair.Request.PopupName == popupName);
        }

        //////////////////////////////////////////////////
        #region Properties

        public override bool IsEmpty
        {
            get
            {
                return IsStackEmpty(_regularPopUps) && IsStackEmpty(_priorityPopUps);
            }
        }

        public int Count
        {
            get
            {
                return _regularPopUps.Count + _priorityPopUps.Count;
            }
        }

        public List<RequestPair> GetAsList()
        {
            List<RequestPair> pairs = new List<RequestPair>();

            pairs.AddRange(_priorityPopUps.GetList());
            pairs.AddRange(_regularPopUps.GetList());

            return pairs;
        }

        public bool ContainsPopup(string popupName)
        {
            return ContainsPopup(_regularPopUps, popupName) || ContainsPopup(_priorityPopUps, popupName);
        }

        /// <summary>
        /// Example: with the priority stack empty and a regular top named A, the result is A.
        /// Pushing a priority popup B then makes the result B.
        /// </summary>
        public string CurrentPopup
        {
            get
            {
                string name = GetCurrentPopup(_priorityPopUps);

                if (name == null)
                    name = GetCurrentPopup(_regularPopUps);

                return name;
            }
        }
        #endregion
        //////////////////////////////////////////////////

        public RequestPair Peek(bool priority)
        {
            if (priority && _priorityPopUps.Count > 0)
                return _priorityPopUps.Peek();

            if (!priority && _regularPopUps.Count > 0)
                return _regularPopUps.Peek();

            return null;
        }

        public RequestPair Peek()
        {
            if (_priorityPopUps.Count > 0)
                return _priorityPopUps.Peek();

            if (_regularPopUps.Count > 0)
                return _regularPopUps.Peek();

            return null;
        }

        /// <summary>
        /// Does nothing and raises no event when both stacks are empty.
        /// </summary>
        public void Pop()
        {
            if (_priorityPopUps.Count <= 0 && _regularPopUps.Count <= 0)
                return;

            if (_priorityPopUps.Count > 0)
                _priorityPopUps.Pop();
            else
                _regularPopUps.Pop();

            RaiseEvent(this);
        }

        public void Clear()
        {
            ClearStack(_priorityPopUps);
            ClearStack(_regularPopUps);

            RaiseEvent(this);
        }

        /// <summary>
        /// The event is raised even when neither stack held the controller.
        /// </summary>
        public void Pop(IPopupController controller)
        {
            if (PopFromStack(controller, _priorityPopUps) == null)
                PopFromStack(controller, _regularPopUps);

            RaiseEvent(this);
        }

        /// <summary>
        /// Re-pushing goes through Push, so the pair lands on top of the stack its priority selects
        /// and the event fires. An unknown controller changes nothing and raises nothing.
        /// </summary>
        public void MoveToTop(IPopupController controller)
        {
            RequestPair pair = PopFromStack(controller, _priorityPopUps);
            if (pair != null)
            {
                Push(pair);
                return;
            }

            pair = PopFromStack(controller, _regularPopUps);
            if (pair != null)
            {
                Push(pair);
            }
        }

        /// <summary>
        /// The request must be non-null here, unlike the null-tolerant readers above.
        /// </summary>
        public void Push(RequestPair requestPair)
        {
            if (requestPair.Request.IsHighPriority)
                _priorityPopUps.Push(requestPair);
            else
                _regularPopUps.Push(requestPair);

            RaiseEvent(this);
        }
    }
}
