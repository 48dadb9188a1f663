/*
 * Holds one puzzle board record from master data and moves it to and from the Thrift wire format.
 * Each board carries an id, a page order, an image name, a featured flag, a text and a
 * localization key, nine card ids and twelve reward ids, all as public settable properties. Read
 * consumes a Thrift struct keyed on numeric field IDs 1 to 27, skips what it cannot use, and
 * throws if any of the 27 fields never arrived. Write emits the same 27 IDs in ascending order
 * followed by a stop marker, so the two methods must change together. The numbered getters map a
 * 1-based slot to a card or reward id, and GetCard and GetMainReward pass those ids to the shared
 * data-model service to fetch the related objects.
 */
namespace ThriftMasterData
{
        /// <summary>
        /// Lets .NET runtime serialization include the type, which covers the compiler-generated
        /// backing fields of every auto-property below.
        /// </summary>
        [System.SerializableAttribute()]
        public class PuzzleBoard : BridaFen.Pulse.Domain.Models.LocalizedDataModel, BridaFen.Pulse.Domain.Models.IDataModel, BridaFen.Pulse.Domain.Models.ILocalizedDataModel, BridaFen.Pulse.Domain.Models.IMasterDataModel, BridaFen.Pulse.Domain.Models.IPuzzleBoard, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
            /// <summary>
            /// Leaves every property at its default: zero for the ids and page order, false for
            /// Featured and null for the three strings. Nothing is validated until Read checks its
            /// flags, so an instance built here is not checked against the required-field rules.
            /// </summary>
            public PuzzleBoard() {
            }
            
            /// <summary>
            /// Parameters follow the Thrift field ID order (id = 1 through rewardId12 = 27). Since
            /// the card and reward ids are all long, swapping two arguments compiles silently and
            /// stores the wrong ids; no value is checked here, and each argument is copied straight
            /// into its property.
            /// </summary>
            public PuzzleBoard(long id, int pageOrder, string puzzleImage, bool featured, string boardTxt, string boardTxtLK, long cardId1, long cardId2, long cardId3, long cardId4, long cardId5, long cardId6, long cardId7, long cardId8, long cardId9, long rewardId1, long rewardId2, long rewardId3, long rewardId4, long rewardId5, long rewardId6, long rewardId7, long rewardId8, long rewardId9, long rewardId10, long rewardId11, long rewardId12) : 
                    this() {
                this.Id = id;
                this.PageOrder = pageOrder;
                this.PuzzleImage = puzzleImage;
                this.Featured = featured;
                this.BoardTxt = boardTxt;
                this.BoardTxtLK = boardTxtLK;
                this.CardId1 = cardId1;
                this.CardId2 = cardId2;
                this.CardId3 = cardId3;
                this.CardId4 = cardId4;
                this.CardId5 = cardId5;
                this.CardId6 = cardId6;
                this.CardId7 = cardId7;
                this.CardId8 = cardId8;
                this.CardId9 = cardId9;
                this.RewardId1 = rewardId1;
                this.RewardId2 = rewardId2;
                this.RewardId3 = rewardId3;
                this.RewardId4 = rewardId4;
                this.RewardId5 = rewardId5;
                this.RewardId6 = rewardId6;
                this.RewardId7 = rewardId7;
                this.RewardId8 = rewardId8;
                this.RewardId9 = rewardId9;
                this.RewardId10 = rewardId10;
                this.RewardId11 = rewardId11;
                this.RewardId12 = rewardId12;
            }

            /// <summary>
            /// Resolves the key in BoardTxtLK through the inherited localization service each time
            /// it is read; nothing is cached, and the stored BoardTxt property is not consulted
            /// here.
            /// </summary>
            public string LocalizedBoardTxt {
                get {
                    // The result depends entirely on how the service answers for this key,
                    // including a null or empty BoardTxtLK.
                    return localizationService.GetStringForKey( BoardTxtLK );
                }
            }

            /// <summary>
            /// Fixed count of reward slots, matching the twelve RewardId properties and the cases 1
            /// to 12 in GetRewardId. Callers can loop index = 1 to TotalRewards inclusive; adding a
            /// slot means updating this value, the getter switch, Read, Write, ToString and the
            /// constructor together.
            /// </summary>
            public int TotalRewards {
                get {
                    return 12;
                }
            }

            /// <summary>
            /// Fixed count of card slots, matching CardId1 to CardId9 and the cases in GetCardId;
            /// loops should run from 1 to TotalCards inclusive, since the slots are 1-based.
            /// </summary>
            public int TotalCards {
                get {
                    return 9;
                }
            }

            /// <summary>
            /// Maps a 1-based slot number to the stored card id. Worked cases: index 1 returns
            /// CardId1, index 9 returns CardId9, while 0, 10 or any negative index fall to the
            /// default and return -1. A stored CardId of -1 therefore looks the same to a caller as
            /// an out-of-range index.
            /// </summary>
            public long GetCardId(int index) {
                switch ( index ) {
                case 1:
                    return CardId1;
                case 2:
                    return CardId2;
                case 3:
                    return CardId3;
                case 4:
                    return CardId4;
                case 5:
                    return CardId5;
                case 6:
                    return CardId6;
                case 7:
                    return CardId7;
                case 8:
                    return CardId8;
                case 9:
                    return CardId9;
                // Any index outside 1 to 9 ends here; no exception is thrown.
                default:
                    return -1;
                }
            }

            /// <summary>
            /// Same 1-based mapping as GetCardId but over twelve reward slots: index 10 returns
            /// RewardId10, index 12 returns RewardId12, and 0 or 13 return -1.
            /// </summary>
            public long GetRewardId(int index) {
                switch ( index ) {
                case 1:
                    return RewardId1;
                case 2:
                    return RewardId2;
                case 3:
                    return RewardId3;
                case 4:
                    return RewardId4;
                case 5:
                    return RewardId5;
                case 6:
                    return RewardId6;
                case 7:
                    return RewardId7;
                case 8:
                    return RewardId8;
                case 9:
                    return RewardId9;
                case 10:
                    return RewardId10;
                case 11:
                    return RewardId11;
                case 12:
                    return RewardId12;
                // Out-of-range indexes, such as 0 or 13, return -1 instead of throwing.
                default:
                    return -1;
                }
            }

            /// <summary>
            /// Resolves the slot to a card id and asks the data-model service for the ICharacter
            /// entry with that id. For an index outside 1 to 9 the lookup receives -1; what comes
            /// back for that id is decided by the service.
            /// </summary>
            public BridaFen.Pulse.Domain.Models.ICharacter GetCard(int index) {
                return DataModelService.GetMasterDataModelEntryById<BridaFen.Pulse.Domain.Models.ICharacter>( GetCardId( index ) );
            }

            /// <summary>
            /// Resolves the slot to a reward id, then searches all IReward entries for ones whose
            /// RewardId property equals it. Matching is on RewardId, not on a master-data Id, so
            /// the stored numbers must be reward ids in that sense.
            /// </summary>
            public BridaFen.Pulse.Domain.Models.IReward GetMainReward(int index) {
                // The lambda below captures this local, so the predicate compares every candidate
                // reward against one value fixed before the search starts.
                long id = GetRewardId( index );
                // Indexes element 0 of the matches: if several rewards share the RewardId, only
                // the first in the order the service returns is used.
                return DataModelService.GetListMasterDataModelWithPredicate<BridaFen.Pulse.Domain.Models.IReward>( x => x.RewardId == id )[0];
            }

            /// <summary>
            /// Thrift field 1, wire type I64; required by Read.
            /// </summary>
            public long Id { get; set; }

            /// <summary>
            /// Thrift field 2, the only I32 field; required by Read.
            /// </summary>
            public int PageOrder { get; set; }

            /// <summary>
            /// Thrift field 3, a string; required by Read.
            /// </summary>
            public string PuzzleImage { get; set; }

            /// <summary>
            /// Thrift field 4, a bool; required by Read.
            /// </summary>
            public bool Featured { get; set; }

            /// <summary>
            /// Thrift field 5, a string; LocalizedBoardTxt does not read it.
            /// </summary>
            public string BoardTxt { get; set; }

            /// <summary>
            /// Thrift field 6, the key passed to the localization service by LocalizedBoardTxt.
            /// </summary>
            public string BoardTxtLK { get; set; }

            /// <summary>
            /// Card slots 1 to 9 use Thrift fields 7 to 15, so the field ID is the slot number plus
            /// 6; for example CardId5 is field 11.
            /// </summary>
            public long CardId1 { get; set; }

            public long CardId2 { get; set; }

            public long CardId3 { get; set; }

            public long CardId4 { get; set; }

            public long CardId5 { get; set; }

            public long CardId6 { get; set; }

            public long CardId7 { get; set; }

            public long CardId8 { get; set; }

            public long CardId9 { get; set; }

            /// <summary>
            /// Reward slots 1 to 12 use Thrift fields 16 to 27, so the field ID is the slot number
            /// plus 15; for example RewardId10 is field 25.
            /// </summary>
            public long RewardId1 { get; set; }

            public long RewardId2 { get; set; }

            public long RewardId3 { get; set; }

            public long RewardId4 { get; set; }

            public long RewardId5 { get; set; }

            public long RewardId6 { get; set; }

            public long RewardId7 { get; set; }

            public long RewardId8 { get; set; }

            public long RewardId9 { get; set; }

            public long RewardId10 { get; set; }

            public long RewardId11 { get; set; }

            public long RewardId12 { get; set; }

            /// <summary>
            /// Fills this instance from a Thrift struct in any field order. It loops over fields
            /// until the stop marker, picks the property by numeric field ID, accepts a value only
            /// if its wire type matches the expected one, and afterwards throws unless all 27
            /// fields were accepted. Properties are assigned as they are read, so existing values
            /// are overwritten even if the final check throws.
            /// </summary>
            public void Read(Thrift.Protocol.TProtocol iprot) {
                // Local flags, one per required field, start false on every call; each turns true
                // only when its field arrives with the right wire type.
                bool isset_id = false;
                bool isset_pageOrder = false;
                bool isset_puzzleImage = false;
                bool isset_featured = false;
                bool isset_boardTxt = false;
                bool isset_boardTxtLK = false;
                bool isset_cardId1 = false;
                bool isset_cardId2 = false;
                bool isset_cardId3 = false;
                bool isset_cardId4 = false;
                bool isset_cardId5 = false;
                bool isset_cardId6 = false;
                bool isset_cardId7 = false;
                bool isset_cardId8 = false;
                bool isset_cardId9 = false;
                bool isset_rewardId1 = false;
                bool isset_rewardId2 = false;
                bool isset_rewardId3 = false;
                bool isset_rewardId4 = false;
                bool isset_rewardId5 = false;
                bool isset_rewardId6 = false;
                bool isset_rewardId7 = false;
                bool isset_rewardId8 = false;
                bool isset_rewardId9 = false;
                bool isset_rewardId10 = false;
                bool isset_rewardId11 = false;
                bool isset_rewardId12 = false;
                // Must be paired with ReadStructEnd after the loop so the protocol's struct
                // nesting stays balanced.
                iprot.ReadStructBegin();
                // Runs until the stop marker; fields may come in any order, and a field ID seen
                // twice simply overwrites the earlier value, last one winning.
                for (;;)
                {
                    Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                    // The stop type marks the end of the struct; reading stops here without
                    // calling ReadFieldEnd for this marker.
                    if (field.Type == Thrift.Protocol.TType.Stop) { 
                        break;
                    }
                    // Dispatch uses only the numeric field ID; the field name is never checked
                    // while reading.
                    switch (field.ID)
                    {
                        case 1:
                            // A field with the right ID but the wrong wire type is not converted;
                            // it is skipped and its flag stays false, which makes the later check
                            // throw unless a correctly typed copy follows.
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                Id = iprot.ReadI64();
                                isset_id = true;
                            } else { 
                                // Skip consumes the whole value of the given type so the next
                                // ReadFieldBegin starts at the correct position in the stream.
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            // Field 2 is the single I32 field; an I64 value arriving under ID 2 is
                            // skipped, not narrowed.
                            if (field.Type == Thrift.Protocol.TType.I32) {
                                PageOrder = iprot.ReadI32();
                                isset_pageOrder = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                PuzzleImage = iprot.ReadString();
                                isset_puzzleImage = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            // Featured must arrive as a Bool; any other type is skipped and the
                            // struct then fails validation.
                            if (field.Type == Thrift.Protocol.TType.Bool) {
                                Featured = iprot.ReadBool();
                                isset_featured = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                BoardTxt = iprot.ReadString();
                                isset_boardTxt = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 6:
                            if (field.Type == Thrift.Protocol.TType.String) {
                                BoardTxtLK = iprot.ReadString();
                                isset_boardTxtLK = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // Cases 7 to 15 fill CardId1 to CardId9 in order, each expecting I64.
                        case 7:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId1 = iprot.ReadI64();
                                isset_cardId1 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 8:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId2 = iprot.ReadI64();
                                isset_cardId2 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 9:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId3 = iprot.ReadI64();
                                isset_cardId3 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 10:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId4 = iprot.ReadI64();
                                isset_cardId4 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 11:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId5 = iprot.ReadI64();
                                isset_cardId5 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 12:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId6 = iprot.ReadI64();
                                isset_cardId6 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 13:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId7 = iprot.ReadI64();
                                isset_cardId7 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 14:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId8 = iprot.ReadI64();
                                isset_cardId8 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 15:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                CardId9 = iprot.ReadI64();
                                isset_cardId9 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // Cases 16 to 27 fill RewardId1 to RewardId12 in order, each expecting
                        // I64; for example case 27 sets RewardId12.
                        case 16:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId1 = iprot.ReadI64();
                                isset_rewardId1 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 17:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId2 = iprot.ReadI64();
                                isset_rewardId2 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 18:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId3 = iprot.ReadI64();
                                isset_rewardId3 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 19:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId4 = iprot.ReadI64();
                                isset_rewardId4 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 20:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId5 = iprot.ReadI64();
                                isset_rewardId5 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 21:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId6 = iprot.ReadI64();
                                isset_rewardId6 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 22:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId7 = iprot.ReadI64();
                                isset_rewardId7 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 23:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId8 = iprot.ReadI64();
                                isset_rewardId8 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 24:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId9 = iprot.ReadI64();
                                isset_rewardId9 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 25:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId10 = iprot.ReadI64();
                                isset_rewardId10 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 26:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId11 = iprot.ReadI64();
                                isset_rewardId11 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 27:
                            if (field.Type == Thrift.Protocol.TType.I64) {
                                RewardId12 = iprot.ReadI64();
                                isset_rewardId12 = true;
                            } else { 
                                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // Unknown field IDs, such as 28, are skipped rather than rejected, so a
                        // writer that sends extra fields can still be read.
                        default: 
                            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                            break;
                    }
                    // Closes the field just handled, whether it was read or skipped, before the
                    // next field header is fetched.
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
                // Validation runs only after the whole struct has been consumed, so the stream is
                // positioned past the struct even when one of these checks throws INVALID_DATA.
                if (!isset_id) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_pageOrder) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_puzzleImage) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_featured) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_boardTxt) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_boardTxtLK) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                // Every card slot is required; a struct missing any of fields 7 to 15 is rejected.
                if (!isset_cardId1) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_cardId2) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_cardId3) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_cardId4) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_cardId5) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_cardId6) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_cardId7) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_cardId8) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_cardId9) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                // Every reward slot is required as well; a struct missing any of fields 16 to 27
                // is rejected.
                if (!isset_rewardId1) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId2) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId3) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId4) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId5) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId6) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId7) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId8) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId9) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId10) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId11) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
                if (!isset_rewardId12) {
                    throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
                }
            }

            /// <summary>
            /// Writes all 27 fields unconditionally, in ascending ID order from 1 to 27, with the
            /// same names, IDs and types that Read expects. Nothing is checked before writing, so
            /// default values (zeros, false, null strings) are sent as they are.
            /// </summary>
            public void Write(Thrift.Protocol.TProtocol oprot) {
                // Opens the struct under the name "PuzzleBoard"; the name string has no effect on
                // how Read dispatches fields.
                Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PuzzleBoard");
                oprot.WriteStructBegin(struc);
                // One TField instance is reused for every field; each block sets Name, Type and ID
                // before WriteFieldBegin, so all three must be updated whenever a block is copied
                // or added.
                Thrift.Protocol.TField field = new Thrift.Protocol.TField();
                field.Name = "id";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(Id);
                oprot.WriteFieldEnd();
                field.Name = "pageOrder";
                // PageOrder is written as I32 to match the I32 check in Read's case 2; changing
                // one without the other makes round trips fail validation.
                field.Type = Thrift.Protocol.TType.I32;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(PageOrder);
                oprot.WriteFieldEnd();
                field.Name = "puzzleImage";
                field.Type = Thrift.Protocol.TType.String;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(PuzzleImage);
                oprot.WriteFieldEnd();
                field.Name = "featured";
                // Written as Bool so Read's case 4 accepts it.
                field.Type = Thrift.Protocol.TType.Bool;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(Featured);
                oprot.WriteFieldEnd();
                field.Name = "boardTxt";
                field.Type = Thrift.Protocol.TType.String;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(BoardTxt);
                oprot.WriteFieldEnd();
                field.Name = "boardTxtLK";
                field.Type = Thrift.Protocol.TType.String;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(BoardTxtLK);
                oprot.WriteFieldEnd();
                // The card fields continue with IDs 7 to 15, matching Read's cases; the name
                // strings are written for the protocol but Read never checks them.
                field.Name = "cardId1";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId1);
                oprot.WriteFieldEnd();
                field.Name = "cardId2";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 8;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId2);
                oprot.WriteFieldEnd();
                field.Name = "cardId3";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 9;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId3);
                oprot.WriteFieldEnd();
                field.Name = "cardId4";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 10;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId4);
                oprot.WriteFieldEnd();
                field.Name = "cardId5";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 11;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId5);
                oprot.WriteFieldEnd();
                field.Name = "cardId6";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 12;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId6);
                oprot.WriteFieldEnd();
                field.Name = "cardId7";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 13;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId7);
                oprot.WriteFieldEnd();
                field.Name = "cardId8";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 14;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId8);
                oprot.WriteFieldEnd();
                field.Name = "cardId9";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 15;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(CardId9);
                oprot.WriteFieldEnd();
                // The reward fields use IDs 16 to 27, again the slot number plus 15, matching
                // Read's cases.
                field.Name = "rewardId1";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 16;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId1);
                oprot.WriteFieldEnd();
                field.Name = "rewardId2";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 17;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId2);
                oprot.WriteFieldEnd();
                field.Name = "rewardId3";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 18;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId3);
                oprot.WriteFieldEnd();
                field.Name = "rewardId4";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 19;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId4);
                oprot.WriteFieldEnd();
                field.Name = "rewardId5";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 20;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId5);
                oprot.WriteFieldEnd();
                field.Name = "rewardId6";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 21;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId6);
                oprot.WriteFieldEnd();
                field.Name = "rewardId7";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 22;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId7);
                oprot.WriteFieldEnd();
                field.Name = "rewardId8";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 23;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId8);
                oprot.WriteFieldEnd();
                field.Name = "rewardId9";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 24;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId9);
                oprot.WriteFieldEnd();
                field.Name = "rewardId10";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 25;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId10);
                oprot.WriteFieldEnd();
                field.Name = "rewardId11";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 26;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId11);
                oprot.WriteFieldEnd();
                field.Name = "rewardId12";
                field.Type = Thrift.Protocol.TType.I64;
                field.ID = 27;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RewardId12);
                oprot.WriteFieldEnd();
                // The stop marker is what ends the loop in Read; without it a reader would keep
                // trying to read field headers.
                oprot.WriteFieldStop();
                // Closes the struct opened by WriteStructBegin above.
                oprot.WriteStructEnd();
            }

            /// <summary>
            /// Builds a one-line text form such as "PuzzleBoard(Id: 5,PageOrder: 2,...,RewardId12:
            /// 40)", listing all 27 properties in field ID order with a comma and no space between
            /// entries.
            /// </summary>
            public override string ToString() {
                System.Text.StringBuilder __sb = new System.Text.StringBuilder("PuzzleBoard(");
                __sb.Append("Id: ");
                __sb.Append(Id);
                __sb.Append(",PageOrder: ");
                __sb.Append(PageOrder);
                __sb.Append(",PuzzleImage: ");
                // A null string appends nothing, so a missing value shows as an empty text after
                // its label.
                __sb.Append(PuzzleImage);
                __sb.Append(",Featured: ");
                // StringBuilder writes a bool as "True" or "False".
                __sb.Append(Featured);
                __sb.Append(",BoardTxt: ");
                __sb.Append(BoardTxt);
                __sb.Append(",BoardTxtLK: ");
                __sb.Append(BoardTxtLK);
                __sb.Append(",CardId1: ");
                __sb.Append(CardId1);
                __sb.Append(",CardId2: ");
                __sb.Append(CardId2);
                __sb.Append(",CardId3: ");
                __sb.Append(CardId3);
                __sb.Append(",CardId4: ");
                __sb.Append(CardId4);
                __sb.Append(",CardId5: ");
                __sb.Append(CardId5);
                __sb.Append(",CardId6: ");
                __sb.Append(CardId6);
                __sb.Append(",CardId7: ");
                __sb.Append(CardId7);
                __sb.Append(",CardId8: ");
                __sb.Append(CardId8);
                __sb.Append(",CardId9: ");
                __sb.Append(CardId9);
                __sb.Append(",RewardId1: ");
                __sb.Append(RewardId1);
                __sb.Append(",RewardId2: ");
                __sb.Append(RewardId2);
                __sb.Append(",RewardId3: ");
                __sb.Append(RewardId3);
                __sb.Append(",RewardId4: ");
                __sb.Append(RewardId4);
                __sb.Append(",RewardId5: ");
                __sb.Append(RewardId5);
                __sb.Append(",RewardId6: ");
                __sb.Append(RewardId6);
                __sb.Append(",RewardId7: ");
                __sb.Append(RewardId7);
                __sb.Append(",RewardId8: ");
                __sb.Append(RewardId8);
                __sb.Append(",RewardId9: ");
                __sb.Append(RewardId9);
                __sb.Append(",RewardId10: ");
                __sb.Append(RewardId10);
                __sb.Append(",RewardId11: ");
                __sb.Append(RewardId11);
                __sb.Append(",RewardId12: ");
                __sb.Append(RewardId12);
                // Closes the parenthesis opened by the initial "PuzzleBoard(" text.
                __sb.Append(")");
                return __sb.ToString();
            }
        }
}
