/*
 * Holds one row of the player-picker list: a divider heading, a text message or a player entry,
 * together with the row's height. The constructor used sets CellType and fills only the matching
 * data property, so readers switch on CellType before reading data. Player entries copy their
 * display fields from either a recent opponent or a guild member, remember which source they came
 * from and keep a mutable selected flag and a tap callback that passes the entry itself back.
 */
using System;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectItemCellData
    {
        public PlayerSelectItemCellData(PlayerCellData data, float size)
        {
            // Only PlayerData is set here; DividerData and MessageData stay null.
            this.CellType = PlayerSelectPopupListelementType.Player;
            this.PlayerData = data;
            this.Size = size;
        }

        public PlayerSelectItemCellData(DividerCellData data, float size)
        {
            this.CellType = PlayerSelectPopupListelementType.Divider;
            this.DividerData = data;
            this.Size = size;
        }

        public PlayerSelectItemCellData(MessageCellData data, float size)
        {
            this.CellType = PlayerSelectPopupListelementType.Message;
            this.MessageData = data;
            this.Size = size;
        }

        /// <summary>
        /// Height in the scroll list, taken from the prefab measurements of the row's type.
        /// </summary>
        public float Size { get; set; }
        public PlayerSelectPopupListelementType CellType { get; private set; }
        public PlayerCellData PlayerData { get; private set; }
        public DividerCellData DividerData { get; private set; }
        public MessageCellData MessageData { get; private set; }

        /// <summary>
        /// Built from either source, with CurrentCellType telling the cell view which fields to
        /// display.
        /// </summary>
        public class PlayerCellData
        {
            public enum CellType
            {
                RECENT_OPPONENT,
                GUILD_MEMBER
            }
            public PlayerCellData(IPvpOpponent opponent, Action<PlayerCellData> tapListener)
            {
                this.CurrentCellType = CellType.RECENT_OPPONENT;
                this.GamerId = opponent.GamerId;
                this.Name = opponent.Name;
                this.MaxStrength = opponent.MaxStrength;
                this.CardId = opponent.CardId;
                this.ShowCard = opponent.ShowCard;
                this.PvpTier = opponent.PvpTier;
                this.ShowTierIcon = opponent.ShowTierIcon;
                // Opponents carry no guild rank, so they always get None.
                this.Rank = BridaFen.GuildModule.Enums.GuildRank.None;
                this.LastLogin = opponent.LastLogin;
                this.tapListener = tapListener;
                this.IsSelected = false;
            }
            public PlayerCellData(IGuildMember guildMember, Action<PlayerCellData> tapListener)
            {
                this.CurrentCellType = CellType.GUILD_MEMBER;
                this.GamerId = guildMember.GamerId;
                this.Name = guildMember.Name;
                this.MaxStrength = guildMember.MaxStrength;
                this.CardId = guildMember.CardId;
                this.ShowCard = guildMember.ShowCard;
                this.PvpTier = guildMember.PvpTier;
                this.ShowTierIcon = guildMember.ShowTierIcon;
                this.Rank = guildMember.Rank;
                this.LastLogin = guildMember.LastLogin;
                this.tapListener = tapListener;
                this.IsSelected = false;
            }

            public long CardId { get; private set; }
            public bool ShowCard { get; private set; }
            public int PvpTier { get; private set; }
            public bool ShowTierIcon { get; private set; }
            public float MaxStrength { get; private set; }
            public long GamerId { get; private set; }
            public string Name { get; private set; }
            public GuildRank Rank { get; private set; }
            public long JoinedAt { get; private set; }
            public TimeSpan LastLogin { get; private set; }

            Action<PlayerCellData> tapListener;

            /// <summary>
            /// Kept on the data rather than the view so the flag survives as cell views are reused
            /// while scrolling; the cell reads it back in RefreshCellView.
            /// </summary>
            public bool IsSelected { get; set; }
            public CellType CurrentCellType { get; private set; }

            /// <summary>
            /// Passes this entry to the listener so the receiver knows which row was tapped;
            /// nothing happens if no listener was supplied.
            /// </summary>
            public void TriggerTapListener()
            {
                if (this.tapListener != null)
                {
                    this.tapListener(this);
                }
            }
        }

        /// <summary>
        /// Holds the text of a section heading row.
        /// </summary>
        public class DividerCellData
        {
            public DividerCellData(string title)
            {
                this.Title = title;
            }

            public string Title { get; private set; }
        }

        /// <summary>
        /// Holds the text shown in a section that has no entries.
        /// </summary>
        public class MessageCellData
        {
            public MessageCellData(string message)
            {
                this.Message = message;
            }

            public string Message { get; private set; }
        }
    }
}
