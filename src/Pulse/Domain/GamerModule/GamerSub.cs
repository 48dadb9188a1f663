/*
 * A gamer's record from the server: read news ids, completed tutorial steps, processed purchases,
 * reward claims and daily bonuses. The read news ids are combined with master news data and server
 * time to count unread items and to build the sorted news and announcement lists. Those lists are
 * rebuilt on each read.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerSub : ServerDataModel, IGamerSub
    {


		[JsonProperty("_id")]
        public long Id { get; set; }

		[JsonProperty("news")]
        public long[] News { get; set; }

		[JsonProperty("tutorial")]
        public int[] TutorialStepsCompleted { get; set; }

		[JsonProperty("processedIAP")]
        public string[] ProcessedIAP { get; set; }

		[JsonProperty("rewardClaim")]
        public Dictionary<long, int> RewardClaim { get; set; }

		[JsonProperty("createdAt")]
       public int CreatedAt { get; set; }

		public Dictionary<int, IDailyBonus> DailyBonus { get; set; }

		/// <summary>
		/// JSON passes through this private property, which Newtonsoft.Json includes because of the
		/// attribute. It maps between the string-keyed DailyBonus form in JSON and the int-keyed
		/// IDailyBonus form kept in DailyBonus.
		/// </summary>
		[JsonProperty("dailyBonuses")]
		private Dictionary<string, DailyBonus> dailyBonus { 
			get {
				return this.DailyBonus.CastToDictionary<string, DailyBonus, int, IDailyBonus>();
			} 
			set
			{
				this.DailyBonus = value.CastToDictionary<int, IDailyBonus, string, DailyBonus>();
			}
		}

		/// <summary>
		/// Compares by value against the stored long ids; News must not be null.
		/// </summary>
		public bool IsNewsRead(int newsId)
        {
            return  System.Array.IndexOf(this.News, newsId) >= 0;
        }

		public int UnreadNewsCount {
			get {
				Dictionary<long, INews> newsDict = DataModelService.GetDictionaryMasterDataModel<INews>();
				int unreadNews = 0;
				foreach (INews news in newsDict.Values)
				{
					long timeFromStart = news.StartAt - ServerTime.CurrentServerUnixTime;
					long timeToEnd = news.EndAt - ServerTime.CurrentServerUnixTime;
					// Active means started strictly before now and ending strictly after: with
					// server time 100, an item starting at 100 is not yet counted.
					bool isWithinTime = timeFromStart < 0 && timeToEnd > 0;
					if (news.NewsList && isWithinTime) 
					{
						int iterator = 0;
						bool foundNews = false;

						// Linear search of the read ids; an active list news item missing from
						// News counts as unread.
						while (!foundNews && iterator < this.News.Length)
						{
							if (this.News[iterator] == news.Id)
							{
								foundNews = true;
							}
							iterator++;
						}

						if (!foundNews)
						{
							unreadNews++;
						}
					}
				}
				return unreadNews;
			}
		}

        public List<IGamerNews> GamerNews
        {
	        get
			{

				List<INews> newsList = new List<INews>(DataModelService.GetDictionaryMasterDataModel<INews>().Values);
				List<IGamerNews> gamerNewsList = new List<IGamerNews>();
                for(int iterator = 0; iterator < newsList.Count; iterator++)
                {
					long timeFromStart = newsList[iterator].StartAt - ServerTime.CurrentServerUnixTime;
					long timeToEnd = newsList[iterator].EndAt - ServerTime.CurrentServerUnixTime;
					bool isWithinTime = timeFromStart < 0 && timeToEnd > 0;

					if(newsList[iterator].NewsList)
                    {
	                    if(isWithinTime)
						{
							gamerNewsList.Add(new GamerNews(newsList[iterator], IsNewsRead((int)newsList[iterator].Id)));
						}
                    }
                }
				// Sorts by ascending AnnouncementDisplayOrder. List.Sort is not stable, so items
				// with equal order may come out in any order.
				gamerNewsList.Sort(
					delegate (IGamerNews n1, IGamerNews n2) {
						return n1.NewsModel.AnnouncementDisplayOrder.CompareTo(n2.NewsModel.AnnouncementDisplayOrder);
					}
				);

                return gamerNewsList;
            }
        }

        public List<IGamerNews> GamerAnnouncements
        {
            get
            {
                // FindAll keeps the sorted order and leaves only unread announcements.
                return GamerNews.FindAll(
                    delegate(IGamerNews n) {
                        return n.NewsModel.Announcement && !n.Read;
                    }
                );
            }
        }
    }
}
