/*
 * Displays one news entry as an EnhancedScroller cell. NewsItemData carries the news model, its
 * read flag and an optional read callback. SetData binds that data, fills the title, description
 * and date from the news model and shows the read or unread look. OnRead reports the entry through
 * the callback and then switches the cell to the read look.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.NewsModule
{
    /// <summary>
    /// Per-entry state passed to SetData; OnRead writes the Read flag back into it, so the entry
    /// keeps that state when it is bound again.
    /// </summary>
    public class NewsItemData
    {
        public object Data { get; set; }
        public string ItemType { get; set; }
        public Vector2 Size { get; set; }
        public IGamerNews News { get; set; }
        /// <summary>
        /// Callback function when the news gets read.
        /// </summary>
        public Action<NewsItemData> OnRead { get; set; }
        /// <summary>
        /// This indicate the state of the news(read/unread).
        /// </summary>
        public bool Read { get; set; }
    }

    public class NewsGridView : EnhancedScrollerCellView
    {
        [Serializable]
        public class NewsConfig
        {
            [SerializeField]
            public Color backgroundColor;
            [SerializeField]
            public GameObject iconObject;
        }

        [SerializeField]
        private string dateFormat = "dd-MMM";

        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Text descriptionText;

        [SerializeField]
        private Text dateText;

        [SerializeField]
        private Image backgroundImage;

        [SerializeField]
        private NewsConfig readConfig;

        [SerializeField]
        private NewsConfig unreadConfig;

        private NewsItemData newsItemData;

        private GameObject prevReward;

        // only inject objects once
        private bool initialized = false;

        /// <summary>
        /// SetData calls this on every bind, so the flag keeps injection into the GameObject to the
        /// first call.
        /// </summary>
        protected void Initialize()
        {
            if (!initialized)
            {
                initialized = true;
                gameObject.Inject();
            }
        }


        public void SetData(NewsItemData itemData)
        {
            Initialize();

            this.newsItemData = itemData;
            SetUI();
        }

        private void SetUI()
        {
            titleText.text = this.newsItemData.News.NewsModel.LocalizedTitle;
            // An item without a description key gets an empty description, which clears any text
            // an earlier bind left in the cell.
            if (!string.IsNullOrEmpty(this.newsItemData.News.NewsModel.DescLK))
            {
                descriptionText.text = this.newsItemData.News.NewsModel.LocalizedDescription;
            }
            else
            {
                descriptionText.text = string.Empty;
            }
            // The start date is written with the serialized dateFormat, which by default gives a
            // day and an abbreviated month.
            dateText.text = this.newsItemData.News.NewsModel.StartDate.ToString(dateFormat);

            SetNewsState(this.newsItemData.Read);
        }

        private void SetNewsState(bool read)
        {
            // Exactly one of the two icons is active, and the background takes the color from the
            // matching config.
            readConfig.iconObject.SetActive(read);
            unreadConfig.iconObject.SetActive(!read);
            backgroundImage.color = !read ? unreadConfig.backgroundColor : readConfig.backgroundColor;
        }

        public void OnRead()
        {
            // The callback runs before Read is set, so it still sees the entry as unread.
            if (newsItemData.OnRead != null) {
                newsItemData.OnRead(newsItemData);
            }

            newsItemData.Read = true;
            SetNewsState(true);
        }
    }
}
