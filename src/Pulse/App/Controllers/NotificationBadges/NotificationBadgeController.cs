/*
 * Base for notification badges. Each controller reports a visibility flag and an optional count.
 * Refresh combines every controller on the same GameObject that drives the same badge object: the
 * badge is shown if any ready one is visible, and the sum of their positive counts is written to
 * the text. Controllers refresh on enable only after Zenject injection. Each registers itself by
 * type in a static table on Awake and leaves it on destroy.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public abstract class NotificationBadgeController : MonoBehaviour, INotificationBadgeController
    {
        /// <summary>
        /// Marks a controller that has no count. Refresh skips any count that isn't positive.
        /// </summary>
        protected const int INVALID_COUNT = -1;

        [SerializeField]
        GameObject badge;

        [SerializeField]
        Text countText;

        [Inject]
        protected INotificationBadgeService _notificationBadgeService;

        protected bool injected = false;

        public abstract NotificationBadgeType Type { get; }
        public abstract bool IsVisible { get; }

        protected List<INotificationBadgeController> allConditions = new List<INotificationBadgeController>();
        /// <summary>
        /// Static and shared across scenes: each type maps to the live controllers of that type.
        /// </summary>
        public static Dictionary<NotificationBadgeType, List<INotificationBadgeController>> ActiveBadges = new Dictionary<NotificationBadgeType, List<INotificationBadgeController>>();
        
        bool isVisible = false;
        protected bool gatheredAllConditions = false;
        
        public virtual List<INotificationBadgeController> AllConditions
        {
            get
            {
                // Gathered once. GetComponents also returns this controller, so it is one of its
                // own conditions.
                if (gameObject != null && gatheredAllConditions == false)
                {
                    allConditions.AddRange(gameObject.GetComponents<INotificationBadgeController>().Where(ctrl => ctrl != null && ctrl.Badge == Badge));
                    gatheredAllConditions = true;
                }
                return allConditions;
            }
        }
        
        
        /// <summary> 表示させたいオブジェクト(ルートのみ) </summary>
        public virtual GameObject Badge
        {
            get { return badge; }
        }
        
        public virtual Text CountText
        {
            get { return countText; }
        }

        public virtual bool IsReady
        {
            get { return injected; }
        }
        
        public virtual int Count
        {
            get
            {
                return INVALID_COUNT;
            }
        }
        
        public virtual void Refresh()
        {
            // Unity's overloaded equality makes this true once the component is destroyed.
            if (this == null) return;

            isVisible = false;
            var count = 0;
            for (var i = 0; i < AllConditions.Count; i++)
            {
                // The field is safe to read here because AllConditions in the loop test has filled
                // it.
                var condition = allConditions[i];
                // Checking IsReady first keeps IsVisible from being read before a condition has
                // its data.
                if (condition.IsReady && condition.IsVisible)
                {
                    isVisible = true;
                }
                var conditionCount = condition.Count;
                // Example: counts -1, 3 and 2 give 5.
                if (conditionCount > 0)
                {
                    count += conditionCount;
                }
            }

            Badge.SafeSetActive(isVisible);

            if (CountText != null)
            {
                CountText.text = count.ToString();
            }
        }
        
        void RefreshInternal()
        {
            // Refreshing before injection would read services that are still null.
            if (injected == false)
                return;
            Refresh();
        }

        /// <summary>
        /// Zenject calls this after filling the [Inject] fields.
        /// </summary>
        [PostInject]
        protected virtual void PostInject()
        {
            injected = true;
            
            RefreshInternal();
        }
        
        protected virtual void Awake()
        {
            // The list for a type is created the first time a controller of that type wakes.
            if (ActiveBadges.ContainsKey(Type) == false)
            {
                ActiveBadges.Add(Type, new List<INotificationBadgeController>());
            }
            ActiveBadges[Type].Add(this);
        }

        protected virtual void OnEnable()
        {
            RefreshInternal();
        }

        protected virtual void OnDestroy()
        {
            // Assumes Awake registered the list for this type.
            ActiveBadges[Type].Remove(this);  
        }
    }
}
