/*
 * Holds one reward tier of an event (id, event id, point threshold, reward id and an int type) and
 * moves it to and from a Thrift protocol. Read requires all five fields, and Write emits them in
 * field-ID order. Static helpers fetch an event's tiers through GetRewardListByEventId and order
 * them by EpThreshold: either plainly ascending or descending, using comparisons built once in the
 * static constructor, or with unreached tiers placed ahead of reached ones for a given point
 * total. GetNextGamerRewardItem takes the tier from GetNextReward, expands its RewardId through
 * GamerReward, and reports the first item plus the points still missing.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace ThriftMasterData
{
    [Serializable]
    public class EpRewards : MasterDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IEpRewards, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
        public EpRewards()
        {
        }

        /// <summary>
        /// Sets all five values that Read treats as required, so an instance built here can be
        /// written and read back without a missing-field error.
        /// </summary>
        public EpRewards(long id, long eventId, long epThreshold, long rewardId, int type) : this()
        {
            this.Id = id;
            this.EventId = eventId;
            this.EpThreshold = epThreshold;
            this.RewardId = rewardId;
            this.Type = type;
        }

        public long Id { get; set; }

        public long EventId { get; set; }

        public long EpThreshold { get; set; }

        public long RewardId { get; set; }

        public int Type { get; set; }

        public void Read (Thrift.Protocol.TProtocol iprot)
        {
            // One flag per required field; they are checked only after ReadStructEnd, so the whole
            // struct is consumed before a missing field is reported.
            bool isset_id = false;
            bool isset_eventId = false;
            bool isset_epThreshold = false;
            bool isset_rewardId = false;
            bool isset_type = false;
            TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                // A Stop field marks the end of the struct and carries no ID or payload to read.
                if (field.Type == TType.Stop) { 
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        // A known ID with the wrong wire type is skipped and its flag stays false,
                        // so the field is reported as missing rather than misread; a repeated ID
                        // simply overwrites the earlier value.
                        if (field.Type == TType.I64) {
                            Id = iprot.ReadI64();
                            isset_id = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I64) {
                            EventId = iprot.ReadI64();
                            isset_eventId = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I64) {
                            EpThreshold = iprot.ReadI64();
                            isset_epThreshold = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.I64) {
                            RewardId = iprot.ReadI64();
                            isset_rewardId = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.I32) {
                            Type = iprot.ReadI32();
                            isset_type = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown field IDs are skipped, so data that carries extra fields still
                    // loads.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // If any of the five is absent, Read throws TProtocolException with INVALID_DATA, and
            // properties already read keep their new values.
            if (!isset_id)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_eventId)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_epThreshold)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_rewardId)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_type)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        public void Write(Thrift.Protocol.TProtocol oprot) {
            TStruct struc = new TStruct("EpRewards");
            oprot.WriteStructBegin(struc);
            // One TField is reused for all five fields, with its name, type and ID overwritten
            // before each WriteFieldBegin; these IDs and types must match the cases in Read.
            TField field = new TField();
            field.Name = "id";
            field.Type = TType.I64;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(Id);
            oprot.WriteFieldEnd();
            field.Name = "eventId";
            field.Type = TType.I64;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(EventId);
            oprot.WriteFieldEnd();
            field.Name = "epThreshold";
            field.Type = TType.I64;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(EpThreshold);
            oprot.WriteFieldEnd();
            field.Name = "rewardId";
            field.Type = TType.I64;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(RewardId);
            oprot.WriteFieldEnd();
            field.Name = "type";
            field.Type = TType.I32;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Type);
            oprot.WriteFieldEnd();
            // This Stop marker is what ends the loop in Read.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Prints every field in declaration order, for example EpRewards(Id: 1,EventId:
        /// 7,EpThreshold: 500,RewardId: 9,Type: 2).
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("EpRewards(");
            __sb.Append("Id: ");
            __sb.Append(Id);
            __sb.Append(",EventId: ");
            __sb.Append(EventId);
            __sb.Append(",EpThreshold: ");
            __sb.Append(EpThreshold);
            __sb.Append(",RewardId: ");
            __sb.Append(RewardId);
            __sb.Append(",Type: ");
            __sb.Append(Type);
            __sb.Append(")");
            return __sb.ToString();
        }

        /// <summary>
        /// Shared comparisons on EpThreshold, set once in the static constructor and reused by
        /// every GetRewardList call.
        /// </summary>
        private static System.Comparison<IEpRewards> _ascending;
        private static System.Comparison<IEpRewards> _descending;

        static EpRewards()
        {
            EpRewards._ascending = (a, b) => a.EpThreshold.CompareTo(b.EpThreshold);
            EpRewards._descending = (a, b) => b.EpThreshold.CompareTo(a.EpThreshold);
        }

        public static List<IEpRewards> GetRewardList(int eventId, bool ascending, GamerConstants.EventPointType type)
        {
            List<IEpRewards> rewardListByEventId = EpRewards.GetRewardListByEventId(eventId, type);
            // List.Sort is not stable, so tiers with equal thresholds may come back in any order.
            Comparison<IEpRewards> comparison = ascending ? EpRewards._ascending : EpRewards._descending;
            rewardListByEventId.Sort(comparison);
            return rewardListByEventId;
        }

        public static List<IEpRewards> GetSortedListByPoints(int eventId, int currentPoints, GamerConstants.EventPointType type)
        {
            List<IEpRewards> rewardListByEventId = EpRewards.GetRewardListByEventId(eventId, type);
            rewardListByEventId.Sort((a, b) =>
            {
                // bool orders false before true, so tiers whose threshold is still above
                // currentPoints come first and reached ones come last; ties fall back to ascending
                // threshold. With 50 points and thresholds 30, 60 and 100, the order is 60, 100,
                // 30.
                int result = (currentPoints >= a.EpThreshold).CompareTo(currentPoints >= b.EpThreshold);
                if (result == 0)
                    return a.EpThreshold.CompareTo(b.EpThreshold);
                return result;
            });
            return rewardListByEventId;
        }

        /// <summary>
        /// Returns the points still needed for the next tier along with its first reward item; with
        /// score 80 and a tier at 120 it returns 40. It returns 0, with nextReward null, when
        /// GetNextReward yields nothing or the tier's reward has no items.
        /// </summary>
        public static long GetNextGamerRewardItem(int eventId, int score, GamerConstants.EventPointType type, out GamerReward.RewardItem nextReward)
        {
            // The out parameter has to be assigned on every path, including the fall-through
            // return of 0.
            nextReward = null;
            EpRewards reward = EpRewards.GetNextReward(eventId, score, type);
            if (reward != null)
            {
                GamerReward gamerReward = new GamerReward(reward.RewardId);
                List<GamerReward.RewardItem> rewardItemList = gamerReward.GetRewardItemList();
                if (rewardItemList.Count > 0)
                {
                    nextReward = rewardItemList[0];
                    // The difference is not clamped, so a score above the threshold gives a
                    // negative value here.
                    return reward.EpThreshold - score;
                }
            }
            return 0;
        }

        private static List<IEpRewards> GetRewardListByEventId(int eventId, GamerConstants.EventPointType type)
        {
            return new List<BridaFen.Pulse.Domain.Models.IEpRewards> ();
        }

        private static EpRewards GetNextReward(int eventId, int score, GamerConstants.EventPointType type)
        {
            return null;
        }
    }
}
