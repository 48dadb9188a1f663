/*
 * Holds one character's master-data record and derives game values from it. The record is read
 * from and written to a Thrift protocol as a struct of 35 required fields, and Read and Write
 * mirror each other field by field with the same ids and wire types. Derived values reach into
 * DataModelService: the rarity entry is fetched once and cached in _rarityModel, the evolution
 * chain is walked once and cached in nextEvolutionsCount, and skill entries are fetched again on
 * each access. Equipment slot count, maximum evolution and the base stats are all built on those
 * cached lookups, so they depend on what DataModelService returns the first time each is read.
 */
using System;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.RuneModule;

namespace ThriftMasterData
{
	/// <summary>
	/// Represents one character (not card). id is the character id.
	/// Evo is the current evolution.
	/// EvolvesInto is the character id to which it evolves.
	/// EvoSoulId is the soul for current evolution.
	/// EvoRewardId is the reward for current evolution.
	/// SkillCounter is the count to skill trigger.
	/// Rarity indicates the initial rarity, higher is better. Usually 1,2 or 3.
	/// SkillProfileId is the profile Id of its skills. Same skill profile could be active for multiple characters.
	/// SoulFusionId is the SoulFusion id that has two table columns more.
	/// Affinity changes relations betweeen Character.
	/// CardClass is the card class.
	/// LeaderSkillId indicates which leader skill is present for this character.
	/// ActiveSkillId indicates the id of the active skill for that character. This is shared by evolutions.
	/// </summary>
	[System.Serializable]
	public class Character : LocalizedDataModel, BridaFen.Pulse.Domain.Models.ICharacter, TBase {
		
		/// <summary>
		/// Cache for the number of evolutions that follow this character; -1 means not yet
		/// computed. GetNextEvolutionsCount never returns a negative count, so -1 cannot clash with
		/// a real result, and setting this back to -1 makes the next read of NextEvolutionsCount
		/// walk the chain again.
		/// </summary>
		public int nextEvolutionsCount = -1;
		
		
		/// <summary>
		/// Leaves every value at its default, so the instance needs Read or the setters before its
		/// derived properties give meaningful results.
		/// </summary>
		public Character() {
		}
		
		/// <summary>
		/// Assigns all 35 stored values in wire-field order; the two lookup caches are left at
		/// their initial state and fill lazily on first use.
		/// </summary>
		public Character(long id, int familyId, string name, string nameLK, int evo, long evolvesInto, long evoSoulId, long evoRewardId, int skillCounter, long rarity, int skillProfileId, long soulFusionId, int affinity, int cardClass, long leaderSkillId, long activeSkillId, int minHP, int maxHP, int minAttack, int maxAttack, int minDefense, int maxDefense, int minMagicAttack, int maxMagicAttack, int minMagicDefense, int maxMagicDefense, int minSpeed, int maxSpeed, int minLuck, int maxLuck, int dismissGold, double baseFriendliness, double maxFriendliness, double friendlinessGrowth, double nextBaseFriendliness) : this() {
			this.Id = id;
			this.FamilyId = familyId;
			this.Name = name;
			this.NameLK = nameLK;
			this.Evo = evo;
			this.EvolvesInto = evolvesInto;
			this.EvoSoulId = evoSoulId;
			this.EvoRewardId = evoRewardId;
			this.SkillCounter = skillCounter;
			this.Rarity = rarity;
			this.SkillProfileId = skillProfileId;
			this.SoulFusionId = soulFusionId;
			this.Affinity = affinity;
			this.CardClass = cardClass;
			this.LeaderSkillId = leaderSkillId;
			this.ActiveSkillId = activeSkillId;
			this.MinHP = minHP;
			this.MaxHP = maxHP;
			this.MinAttack = minAttack;
			this.MaxAttack = maxAttack;
			this.MinDefense = minDefense;
			this.MaxDefense = maxDefense;
			this.MinMagicAttack = minMagicAttack;
			this.MaxMagicAttack = maxMagicAttack;
			this.MinMagicDefense = minMagicDefense;
			this.MaxMagicDefense = maxMagicDefense;
			this.MinSpeed = minSpeed;
			this.MaxSpeed = maxSpeed;
			this.MinLuck = minLuck;
			this.MaxLuck = maxLuck;
			this.DismissGold = dismissGold;
			this.BaseFriendliness = baseFriendliness;
			this.MaxFriendliness = maxFriendliness;
			this.FriendlinessGrowth = friendlinessGrowth;
			this.NextBaseFriendliness = nextBaseFriendliness;
		}
		
		public long Id { get; set; }
		
		public int FamilyId { get; set; }
		
		/// <summary>
		/// Asks the inherited localizationService on each access, using NameLK as the key; nothing
		/// is cached here.
		/// </summary>
		public string LocalizedName {
			get { return localizationService.GetStringForKey(NameLK); }
		}
		
		public string Name { get; set; }
		
		public string NameLK { get; set; }
		
		public int Evo { get; set; }
		
		public long EvolvesInto { get; set; }
		
		public long EvoSoulId { get; set; }
		
		public long EvoRewardId { get; set; }
		
		/// <summary>
		/// Simply mirrors SkillCounter, so both always report the same value.
		/// </summary>
		public int BaseSkillCounter {
			get { return SkillCounter; }
		}
		
		public int SkillCounter { get; set; }
		
		/// <summary>
		/// Lazily loaded rarity entry, looked up by the numeric Rarity the first time RarityModel
		/// is read. Setting Rarity afterwards does not refresh it, and a null lookup result is
		/// stored and retried on the next read.
		/// </summary>
		private IRarity _rarityModel;
		public IRarity RarityModel {
			get {
				if (_rarityModel == null)
					_rarityModel = DataModelService.GetMasterDataModelEntryById<IRarity>(Rarity);
				return _rarityModel;
			}
		}
		
		/// <summary>
		/// Rarity plus the number of evolution steps. For example, Rarity 2 on a first-form
		/// character (Evo 1) with two later forms gives EvoMax 3, EvolutionSteps 2 and 4 slots. The
		/// first read triggers the evolution-chain walk if it has not yet run.
		/// </summary>
		public int NumberOfEquipmentSlots {
			get { return (int)Rarity + EvolutionSteps; }
		}
		
		
		/// <summary>
		/// Current evolution plus the cached count of evolutions still ahead; for a character at
		/// Evo 2 with one later form this is 3.
		/// </summary>
		public int EvoMax {
			get { return Evo + NextEvolutionsCount; }
		}
		
		/// <summary>
		/// Counts the steps from a first form to EvoMax, so EvoMax 3 gives 2; it reflects the
		/// chain's true length only when Evo starts at 1 on a first form.
		/// </summary>
		public int EvolutionSteps {
			get { return EvoMax - 1; }
		}
		
		/// <summary>
		/// Read through RarityModel, so a rarity entry must be found for this character's Rarity;
		/// the stat properties below evaluate stats at this level.
		/// </summary>
		public int MinMaxLevel
		{
			get { return RarityModel.MinMaxLevel; }
		}
		
		/// <summary>
		/// Upper bound of the level scale that GetStatValueForLevel interpolates against.
		/// </summary>
		public int MaxMaxLevel
		{
			get { return RarityModel.MaxMaxLevel; }
		}
		
		public int MaxFusion {
			get { return RarityModel.FusionNumber; }
		}
		
		
		/// <summary>
		/// Plain numeric text of Rarity, not the enum name.
		/// </summary>
		public string RarityString {
			get { return Rarity.ToString(); }
		}
		
		/// <summary>
		/// Unchecked cast; a Rarity with no matching enum member still casts, and its ToString
		/// would show the number.
		/// </summary>
		public CharacterConstants.CardRarity RarityEnum {
			get { return (CharacterConstants.CardRarity)Rarity; }
		}
		
		public long Rarity { get; set; }
		
		public int SkillProfileId { get; set; }
		
		public long SoulFusionId { get; set; }
		
		public int Affinity { get; set; }
		
		/// <summary>
		/// Unchecked cast of the stored int, so AffinityString shows the number if the value has no
		/// enum member.
		/// </summary>
		public CharacterConstants.Affinity AffinityEnum {
			get { return (CharacterConstants.Affinity)Affinity; }
		}
		
		public string AffinityString {
			get { return AffinityEnum.ToString(); }
		}
		
		public int CardClass { get; set; }
		
		/// <summary>
		/// Unchecked cast of the stored int, like AffinityEnum.
		/// </summary>
		public CharacterConstants.CardClass CardClassEnum {
			get { return (CharacterConstants.CardClass)CardClass; }
		}
		
		public string CardClassString {
			get { return CardClassEnum.ToString(); }
		}
		
		public long LeaderSkillId { get; set; }
		
		public long ActiveSkillId { get; set; }
		
		public int MinHP { get; set; }
		
		public int MaxHP { get; set; }
		
		public int MinAttack { get; set; }
		
		public int MaxAttack { get; set; }
		
		public int MinDefense { get; set; }
		
		public int MaxDefense { get; set; }
		
		public int MinMagicAttack { get; set; }
		
		public int MaxMagicAttack { get; set; }
		
		public int MinMagicDefense { get; set; }
		
		public int MaxMagicDefense { get; set; }
		
		public int MinSpeed { get; set; }
		
		public int MaxSpeed { get; set; }
		
		public int MinLuck { get; set; }
		
		public int MaxLuck { get; set; }
		
		public int DismissGold { get; set; }
		
		public double BaseFriendliness { get; set; }
		
		public double MaxFriendliness { get; set; }
		
		public double FriendlinessGrowth { get; set; }
		
		public double NextBaseFriendliness { get; set; }
		
		/// <summary>
		/// Reads one Character struct. Each known field id is accepted only with its expected wire
		/// type; a wrong type or an unknown id is skipped, so both older and newer writers can be
		/// read. A repeated field id overwrites the earlier value.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			// One flag per field; after the loop every flag must be set, since all 35 fields are
			// required.
			bool isset_id = false;
			bool isset_familyId = false;
			bool isset_name = false;
			bool isset_nameLK = false;
			bool isset_evo = false;
			bool isset_evolvesInto = false;
			bool isset_evoSoulId = false;
			bool isset_evoRewardId = false;
			bool isset_skillCounter = false;
			bool isset_rarity = false;
			bool isset_skillProfileId = false;
			bool isset_soulFusionId = false;
			bool isset_affinity = false;
			bool isset_cardClass = false;
			bool isset_leaderSkillId = false;
			bool isset_activeSkillId = false;
			bool isset_minHP = false;
			bool isset_maxHP = false;
			bool isset_minAttack = false;
			bool isset_maxAttack = false;
			bool isset_minDefense = false;
			bool isset_maxDefense = false;
			bool isset_minMagicAttack = false;
			bool isset_maxMagicAttack = false;
			bool isset_minMagicDefense = false;
			bool isset_maxMagicDefense = false;
			bool isset_minSpeed = false;
			bool isset_maxSpeed = false;
			bool isset_minLuck = false;
			bool isset_maxLuck = false;
			bool isset_dismissGold = false;
			bool isset_baseFriendliness = false;
			bool isset_maxFriendliness = false;
			bool isset_friendlinessGrowth = false;
			bool isset_nextBaseFriendliness = false;
			TField field;
			// The struct framing must be consumed in the same Begin/End order that Write produces
			// it.
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				// A Stop field marks the end of the struct; it is the only way out of the loop.
				if (field.Type == TType.Stop) { 
					break;
				}
				// Field ids 1 to 35 match the ids Write uses, and each case stores straight into
				// the property.
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.I64) {
							Id = iprot.ReadI64();
							isset_id = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							FamilyId = iprot.ReadI32();
							isset_familyId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.String) {
							Name = iprot.ReadString();
							isset_name = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String) {
							NameLK = iprot.ReadString();
							isset_nameLK = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32) {
							Evo = iprot.ReadI32();
							isset_evo = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I64) {
							EvolvesInto = iprot.ReadI64();
							isset_evolvesInto = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I64) {
							EvoSoulId = iprot.ReadI64();
							isset_evoSoulId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I64) {
							EvoRewardId = iprot.ReadI64();
							isset_evoRewardId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32) {
							SkillCounter = iprot.ReadI32();
							isset_skillCounter = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I64) {
							Rarity = iprot.ReadI64();
							isset_rarity = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I32) {
							SkillProfileId = iprot.ReadI32();
							isset_skillProfileId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.I64) {
							SoulFusionId = iprot.ReadI64();
							isset_soulFusionId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == TType.I32) {
							Affinity = iprot.ReadI32();
							isset_affinity = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.I32) {
							CardClass = iprot.ReadI32();
							isset_cardClass = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == TType.I64) {
							LeaderSkillId = iprot.ReadI64();
							isset_leaderSkillId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == TType.I64) {
							ActiveSkillId = iprot.ReadI64();
							isset_activeSkillId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 17:
						if (field.Type == TType.I32) {
							MinHP = iprot.ReadI32();
							isset_minHP = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 18:
						if (field.Type == TType.I32) {
							MaxHP = iprot.ReadI32();
							isset_maxHP = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 19:
						if (field.Type == TType.I32) {
							MinAttack = iprot.ReadI32();
							isset_minAttack = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 20:
						if (field.Type == TType.I32) {
							MaxAttack = iprot.ReadI32();
							isset_maxAttack = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 21:
						if (field.Type == TType.I32) {
							MinDefense = iprot.ReadI32();
							isset_minDefense = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 22:
						if (field.Type == TType.I32) {
							MaxDefense = iprot.ReadI32();
							isset_maxDefense = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 23:
						if (field.Type == TType.I32) {
							MinMagicAttack = iprot.ReadI32();
							isset_minMagicAttack = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 24:
						if (field.Type == TType.I32) {
							MaxMagicAttack = iprot.ReadI32();
							isset_maxMagicAttack = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 25:
						if (field.Type == TType.I32) {
							MinMagicDefense = iprot.ReadI32();
							isset_minMagicDefense = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 26:
						if (field.Type == TType.I32) {
							MaxMagicDefense = iprot.ReadI32();
							isset_maxMagicDefense = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 27:
						if (field.Type == TType.I32) {
							MinSpeed = iprot.ReadI32();
							isset_minSpeed = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 28:
						if (field.Type == TType.I32) {
							MaxSpeed = iprot.ReadI32();
							isset_maxSpeed = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 29:
						if (field.Type == TType.I32) {
							MinLuck = iprot.ReadI32();
							isset_minLuck = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 30:
						if (field.Type == TType.I32) {
							MaxLuck = iprot.ReadI32();
							isset_maxLuck = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 31:
						if (field.Type == TType.I32) {
							DismissGold = iprot.ReadI32();
							isset_dismissGold = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 32:
						if (field.Type == TType.Double) {
							BaseFriendliness = iprot.ReadDouble();
							isset_baseFriendliness = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 33:
						if (field.Type == TType.Double) {
							MaxFriendliness = iprot.ReadDouble();
							isset_maxFriendliness = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 34:
						if (field.Type == TType.Double) {
							FriendlinessGrowth = iprot.ReadDouble();
							isset_friendlinessGrowth = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 35:
						if (field.Type == TType.Double) {
							NextBaseFriendliness = iprot.ReadDouble();
							isset_nextBaseFriendliness = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown ids are skipped over whole, including nested containers, so reading
					// stays aligned with the stream.
					default: 
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Called after every field, including skipped ones, to keep protocol framing
				// balanced.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Validation happens only after the whole struct is read, so on failure the properties
			// already read keep their new values and the exception does not say which field was
			// missing.
			if (!isset_id)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_familyId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_name)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_nameLK)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_evo)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_evolvesInto)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_evoSoulId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_evoRewardId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_skillCounter)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_rarity)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_skillProfileId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_soulFusionId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_affinity)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_cardClass)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_leaderSkillId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_activeSkillId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_minHP)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maxHP)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_minAttack)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maxAttack)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_minDefense)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maxDefense)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_minMagicAttack)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maxMagicAttack)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_minMagicDefense)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maxMagicDefense)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_minSpeed)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maxSpeed)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_minLuck)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maxLuck)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_dismissGold)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_baseFriendliness)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_maxFriendliness)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_friendlinessGrowth)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_nextBaseFriendliness)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
		}
		
		/// <summary>
		/// Writes all 35 fields unconditionally, in id order, followed by a Stop field. The wire
		/// ids and types here must stay in step with the cases in Read, otherwise a round trip
		/// fails the required-field checks or skips data.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("Character");
			oprot.WriteStructBegin(struc);
			// One TField instance is reused and overwritten for each field, since only its current
			// values matter during each WriteFieldBegin call.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "familyId";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(FamilyId);
			oprot.WriteFieldEnd();
			field.Name = "name";
			field.Type = TType.String;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Name);
			oprot.WriteFieldEnd();
			field.Name = "nameLK";
			field.Type = TType.String;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(NameLK);
			oprot.WriteFieldEnd();
			field.Name = "evo";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Evo);
			oprot.WriteFieldEnd();
			field.Name = "evolvesInto";
			field.Type = TType.I64;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(EvolvesInto);
			oprot.WriteFieldEnd();
			field.Name = "evoSoulId";
			field.Type = TType.I64;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(EvoSoulId);
			oprot.WriteFieldEnd();
			field.Name = "evoRewardId";
			field.Type = TType.I64;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(EvoRewardId);
			oprot.WriteFieldEnd();
			field.Name = "skillCounter";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(SkillCounter);
			oprot.WriteFieldEnd();
			field.Name = "rarity";
			field.Type = TType.I64;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Rarity);
			oprot.WriteFieldEnd();
			field.Name = "skillProfileId";
			field.Type = TType.I32;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(SkillProfileId);
			oprot.WriteFieldEnd();
			field.Name = "soulFusionId";
			field.Type = TType.I64;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(SoulFusionId);
			oprot.WriteFieldEnd();
			field.Name = "affinity";
			field.Type = TType.I32;
			field.ID = 13;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Affinity);
			oprot.WriteFieldEnd();
			field.Name = "cardClass";
			field.Type = TType.I32;
			field.ID = 14;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(CardClass);
			oprot.WriteFieldEnd();
			field.Name = "leaderSkillId";
			field.Type = TType.I64;
			field.ID = 15;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(LeaderSkillId);
			oprot.WriteFieldEnd();
			field.Name = "activeSkillId";
			field.Type = TType.I64;
			field.ID = 16;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(ActiveSkillId);
			oprot.WriteFieldEnd();
			field.Name = "minHP";
			field.Type = TType.I32;
			field.ID = 17;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinHP);
			oprot.WriteFieldEnd();
			field.Name = "maxHP";
			field.Type = TType.I32;
			field.ID = 18;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxHP);
			oprot.WriteFieldEnd();
			field.Name = "minAttack";
			field.Type = TType.I32;
			field.ID = 19;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinAttack);
			oprot.WriteFieldEnd();
			field.Name = "maxAttack";
			field.Type = TType.I32;
			field.ID = 20;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxAttack);
			oprot.WriteFieldEnd();
			field.Name = "minDefense";
			field.Type = TType.I32;
			field.ID = 21;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinDefense);
			oprot.WriteFieldEnd();
			field.Name = "maxDefense";
			field.Type = TType.I32;
			field.ID = 22;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxDefense);
			oprot.WriteFieldEnd();
			field.Name = "minMagicAttack";
			field.Type = TType.I32;
			field.ID = 23;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinMagicAttack);
			oprot.WriteFieldEnd();
			field.Name = "maxMagicAttack";
			field.Type = TType.I32;
			field.ID = 24;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxMagicAttack);
			oprot.WriteFieldEnd();
			field.Name = "minMagicDefense";
			field.Type = TType.I32;
			field.ID = 25;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinMagicDefense);
			oprot.WriteFieldEnd();
			field.Name = "maxMagicDefense";
			field.Type = TType.I32;
			field.ID = 26;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxMagicDefense);
			oprot.WriteFieldEnd();
			field.Name = "minSpeed";
			field.Type = TType.I32;
			field.ID = 27;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinSpeed);
			oprot.WriteFieldEnd();
			field.Name = "maxSpeed";
			field.Type = TType.I32;
			field.ID = 28;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxSpeed);
			oprot.WriteFieldEnd();
			field.Name = "minLuck";
			field.Type = TType.I32;
			field.ID = 29;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinLuck);
			oprot.WriteFieldEnd();
			field.Name = "maxLuck";
			field.Type = TType.I32;
			field.ID = 30;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxLuck);
			oprot.WriteFieldEnd();
			field.Name = "dismissGold";
			field.Type = TType.I32;
			field.ID = 31;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(DismissGold);
			oprot.WriteFieldEnd();
			field.Name = "baseFriendliness";
			field.Type = TType.Double;
			field.ID = 32;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(BaseFriendliness);
			oprot.WriteFieldEnd();
			field.Name = "maxFriendliness";
			field.Type = TType.Double;
			field.ID = 33;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(MaxFriendliness);
			oprot.WriteFieldEnd();
			field.Name = "friendlinessGrowth";
			field.Type = TType.Double;
			field.ID = 34;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(FriendlinessGrowth);
			oprot.WriteFieldEnd();
			field.Name = "nextBaseFriendliness";
			field.Type = TType.Double;
			field.ID = 35;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(NextBaseFriendliness);
			oprot.WriteFieldEnd();
			// The Stop field is what ends the read loop in Read; without it a reader would
			// continue into whatever follows.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
		
		/// <summary>
		/// Lists only the stored values in field order; no derived property is touched, so calling
		/// this causes no DataModelService lookups.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("Character(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",FamilyId: ");
			__sb.Append(FamilyId);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",Evo: ");
			__sb.Append(Evo);
			__sb.Append(",EvolvesInto: ");
			__sb.Append(EvolvesInto);
			__sb.Append(",EvoSoulId: ");
			__sb.Append(EvoSoulId);
			__sb.Append(",EvoRewardId: ");
			__sb.Append(EvoRewardId);
			__sb.Append(",SkillCounter: ");
			__sb.Append(SkillCounter);
			__sb.Append(",Rarity: ");
			__sb.Append(Rarity);
			__sb.Append(",SkillProfileId: ");
			__sb.Append(SkillProfileId);
			__sb.Append(",SoulFusionId: ");
			__sb.Append(SoulFusionId);
			__sb.Append(",Affinity: ");
			__sb.Append(Affinity);
			__sb.Append(",CardClass: ");
			__sb.Append(CardClass);
			__sb.Append(",LeaderSkillId: ");
			__sb.Append(LeaderSkillId);
			__sb.Append(",ActiveSkillId: ");
			__sb.Append(ActiveSkillId);
			__sb.Append(",MinHP: ");
			__sb.Append(MinHP);
			__sb.Append(",MaxHP: ");
			__sb.Append(MaxHP);
			__sb.Append(",MinAttack: ");
			__sb.Append(MinAttack);
			__sb.Append(",MaxAttack: ");
			__sb.Append(MaxAttack);
			__sb.Append(",MinDefense: ");
			__sb.Append(MinDefense);
			__sb.Append(",MaxDefense: ");
			__sb.Append(MaxDefense);
			__sb.Append(",MinMagicAttack: ");
			__sb.Append(MinMagicAttack);
			__sb.Append(",MaxMagicAttack: ");
			__sb.Append(MaxMagicAttack);
			__sb.Append(",MinMagicDefense: ");
			__sb.Append(MinMagicDefense);
			__sb.Append(",MaxMagicDefense: ");
			__sb.Append(MaxMagicDefense);
			__sb.Append(",MinSpeed: ");
			__sb.Append(MinSpeed);
			__sb.Append(",MaxSpeed: ");
			__sb.Append(MaxSpeed);
			__sb.Append(",MinLuck: ");
			__sb.Append(MinLuck);
			__sb.Append(",MaxLuck: ");
			__sb.Append(MaxLuck);
			__sb.Append(",DismissGold: ");
			__sb.Append(DismissGold);
			__sb.Append(",BaseFriendliness: ");
			__sb.Append(BaseFriendliness);
			__sb.Append(",MaxFriendliness: ");
			__sb.Append(MaxFriendliness);
			__sb.Append(",FriendlinessGrowth: ");
			__sb.Append(FriendlinessGrowth);
			__sb.Append(",NextBaseFriendliness: ");
			__sb.Append(NextBaseFriendliness);
			__sb.Append(")");
			return __sb.ToString();
		}
		
		/// <summary>
		/// Walks the evolution chain starting from this character's own Id and counts how many
		/// further forms follow. Example: A (Id 10, EvolvesInto 11), B (11 → 12), C (12 → 0).
		/// Starting at 10 it finds A, moves to 11 and counts 1; finds B, moves to 12 and counts 2;
		/// finds C, whose EvolvesInto is 0, and stops with 2. For C itself the result is 0.
		/// </summary>
		public int GetNextEvolutionsCount()
		{
			// Begins with this Id rather than this.EvolvesInto, so the chain is read from the
			// stored master entries, not from this instance's own fields.
			long evolvesInto = Id;
			int count = 0;
			bool shouldBreak = false;
			ICharacter card = null;

			while (!shouldBreak) {
				// A null entry ends the walk without counting, so an id with no entry in the
				// master data gives 0 at the start or ends the count early.
				card = DataModelService.GetMasterDataModelEntryById<ICharacter>(evolvesInto);
				if (card == null) {
					shouldBreak = true;
					continue;
				}
				evolvesInto = card.EvolvesInto;
				// Both 0 and -1 are treated as "no further evolution".
				if (evolvesInto == 0 || evolvesInto == -1) {
					shouldBreak = true;
					continue;
				}
				// Counted only once a valid next id is known, so the result is the number of
				// links, not the number of entries visited.
				count++;
			}
			return count;
		}
		
		/// <summary>
		/// Lazy wrapper around GetNextEvolutionsCount, using the -1 sentinel in
		/// nextEvolutionsCount.
		/// </summary>
		private int NextEvolutionsCount { 
			get { 
				if (nextEvolutionsCount == -1)
					nextEvolutionsCount = GetNextEvolutionsCount();
				return nextEvolutionsCount; 
			} 
		}
		
		/// <summary>
		/// Builds a fresh StatsBoost by asking the callback for equipment at indices 0 up to
		/// NumberOfEquipmentSlots - 1 and adding each non-null result. Empty slots are signalled by
		/// null and simply contribute nothing.
		/// </summary>
		public IStatsBoost GetEquipmentStatBoost(Func<int, IRuneProfile> getEquipmentAtIndex)
		{
			IStatsBoost equipmentStatBoost = new StatsBoost();
			// The slot count is read again on each pass; after the first read it comes from the
			// cached evolution count, so this stays cheap.
			for (int i = 0; i < NumberOfEquipmentSlots; i++) {

				IRuneProfile equipment = getEquipmentAtIndex(i);
				if (equipment != null) {
					equipmentStatBoost.AddStats(equipment);
				}
			}
			return equipmentStatBoost;
		}
		
		/// <summary>
		/// An affinityToMatch of 0 accepts any affinity, while any other value must equal Affinity.
		/// The race test accepts only 0, so (0, 3) matches a character whose Affinity is 3, and (2,
		/// 3) never matches.
		/// </summary>
		public bool IsRaceAndAffinityMatch(int raceToMatch, int affinityToMatch)
		{
			return (affinityToMatch == 0 || affinityToMatch == Affinity) && (raceToMatch == 0);
		}

		#region Skill
		/// <summary>
		/// Looked up on every access with no caching, unlike RarityModel; the result is whatever
		/// DataModelService returns for ActiveSkillId.
		/// </summary>
		public IActiveSkill ActiveSkill
		{
			get { return DataModelService.GetMasterDataModelEntryById<IActiveSkill>(ActiveSkillId); }
		}
		
		/// <summary>
		/// Looked up on every access from LeaderSkillId.
		/// </summary>
		public ILeaderSkill LeaderActiveSkill
		{
			get { return DataModelService.GetMasterDataModelEntryById<ILeaderSkill>(LeaderSkillId); }
		}
		#endregion
		
		#region Stats
		/// <summary>
		/// Sum of the six combat stats at MinMaxLevel; luck is not part of the sum, and each term
		/// interpolates again on every read.
		/// </summary>
		public int TotalStats {
			get  { return Hp + Attack + Defense + Agility + MagicAttack + MagicDefense; }
		}

		/// <summary>
		/// Every stat property below evaluates at MinMaxLevel, so it depends on RarityModel being
		/// available.
		/// </summary>
		public int Hp {
			get { return GetStatValueForAttributeAtLevel (CharacterConstants.StatsType.HP, MinMaxLevel); }
		}
		
		public int Attack {
			get { return GetStatValueForAttributeAtLevel (CharacterConstants.StatsType.ATTACK, MinMaxLevel); }
		}
		
		public int Defense {
			get { return GetStatValueForAttributeAtLevel (CharacterConstants.StatsType.DEFENSE, MinMaxLevel); }
		}
		
		public int MagicAttack {
			get { return GetStatValueForAttributeAtLevel (CharacterConstants.StatsType.MAGIC_ATTACK, MinMaxLevel); }
		}
		
		public int MagicDefense {
			get { return GetStatValueForAttributeAtLevel (CharacterConstants.StatsType.MAGIC_DEFENSE, MinMaxLevel); }
		}
		
		public int Agility{
			get { return GetStatValueForAttributeAtLevel (CharacterConstants.StatsType.SPEED, MinMaxLevel); }
		}
		
		/// <summary>
		/// Linear interpolation from minValue at level 1 to maxValue at MaxMaxLevel. Example: min
		/// 100, max 500, MaxMaxLevel 50, level 30 gives delta 29/49 ≈ 0.592, so 100 + 400 × 0.592 ≈
		/// 336.7, which truncates to 336.
		/// </summary>
		private int GetStatValueForLevel(float minValue, float maxValue, int level)
		{
			// The cast to float before dividing keeps the fraction; with integer division every
			// level below MaxMaxLevel would give 0.
			float delta = (float)(level - 1) / (MaxMaxLevel - 1);
			// The int cast truncates toward zero rather than rounding, and levels beyond
			// MaxMaxLevel extrapolate past maxValue.
			int statValue = (int)(minValue + (maxValue - minValue) * delta);
			return statValue;
		}
		
		/// <summary>
		/// Picks the stored min/max pair for the requested stat and interpolates it to the given
		/// level.
		/// </summary>
		public int GetStatValueForAttributeAtLevel(CharacterConstants.StatsType stat , int level)
		{   
			CharacterConstants.StatsType stats = stat;
			switch(stats)
			{
			case CharacterConstants.StatsType.HP: 
				return GetStatValueForLevel (MinHP, MaxHP, level);
			case CharacterConstants.StatsType.ATTACK:          
				return GetStatValueForLevel (MinAttack, MaxAttack, level);
			case CharacterConstants.StatsType.DEFENSE:       
				return GetStatValueForLevel (MinDefense, MaxDefense, level);
			case CharacterConstants.StatsType.MAGIC_ATTACK:       
				return GetStatValueForLevel (MinMagicAttack, MaxMagicAttack, level);
			case CharacterConstants.StatsType.MAGIC_DEFENSE:
				return GetStatValueForLevel (MinMagicDefense, MaxMagicDefense, level);
			case CharacterConstants.StatsType.SPEED:       
				return GetStatValueForLevel (MinSpeed, MaxSpeed, level);
			// Any stat type without a case here, including any added later to StatsType, yields 0
			// instead of throwing.
			default:
				return 0;
			}
		}
		#endregion
	}
	
}
