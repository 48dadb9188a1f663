/*
 * Holds one achievement row and moves it to and from a Thrift protocol stream. Read walks the
 * incoming fields until the Stop marker, takes each known ID whose wire type matches and skips the
 * rest, then checks that the three required longs arrived. The optional platform ID strings record
 * their presence in the shared __isset struct through their setters. Write consults those flags,
 * so a string is emitted only once it has been assigned a non-null value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the StoreAchievement table, serialized as a Thrift struct with field IDs 1 to 5. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class StoreAchievement : BridaFen.Pulse.Domain.Models.MasterDataModel, IStoreAchievement, TBase
	{
		/// <summary>
		/// Presence flags for the two optional strings; the setters only ever set them to true.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		public long AchievementType { get; set; }

		public long Value { get; set; }

		private string _googleAchievementId;

		public string GoogleAchievementId
		{
			get
			{
				return _googleAchievementId;
			}
			set
			{
				// Assigning even null marks the field as set; Write still leaves it out because it
				// also requires a non-null value.
				__isset.googleAchievementId = true;
				this._googleAchievementId = value;
			}
		}

		private string _appleAchievementId;

		public string AppleAchievementId
		{
			get
			{
				return _appleAchievementId;
			}
			set
			{
				__isset.appleAchievementId = true;
				this._appleAchievementId = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool googleAchievementId;
			public bool appleAchievementId;
		}

		public StoreAchievement()
		{
		}

		/// <summary>
		/// Sets only the required fields; the optional strings stay unset and are not written.
		/// </summary>
		public StoreAchievement(long id, long achievementType, long value) : this()
		{
			this.Id = id;
			this.AchievementType = achievementType;
			this.Value = value;
		}

		public void Read(TProtocol iprot)
		{
			// Required-field tracking is local to each call, so values left from an earlier Read
			// do not satisfy the checks below; optional strings absent from the stream, however,
			// keep their previous values.
			bool isset_id1 = false;
			bool isset_achievementType2 = false;
			bool isset_value3 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				switch (field.ID)
				{
					case 1:
						// A field with ID 1 but a non-I64 type is skipped, leaving isset_id1
						// false, so the call then throws as if the field were missing.
						if (field.Type == TType.I64)
						{
							Id = iprot.ReadI64();
							isset_id1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I64)
						{
							AchievementType = iprot.ReadI64();
							isset_achievementType2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I64)
						{
							Value = iprot.ReadI64();
							isset_value3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String)
						{
							GoogleAchievementId = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							AppleAchievementId = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are consumed and discarded rather than rejected.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Validation runs only after ReadStructEnd, so the whole struct, including its Stop
			// marker, has been consumed even when an exception follows.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_achievementType2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_value3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("StoreAchievement");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "achievementType";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(AchievementType);
			oprot.WriteFieldEnd();
			field.Name = "value";
			field.Type = TType.I64;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Value);
			oprot.WriteFieldEnd();
			// Emitted only when the setter has run and the value is non-null; a never-assigned or
			// null-assigned string is left out.
			if (GoogleAchievementId != null && __isset.googleAchievementId)
			{
				field.Name = "googleAchievementId";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(GoogleAchievementId);
				oprot.WriteFieldEnd();
			}
			if (AppleAchievementId != null && __isset.appleAchievementId)
			{
				field.Name = "appleAchievementId";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(AppleAchievementId);
				oprot.WriteFieldEnd();
			}
			// The Stop marker is what ends the field loop in Read.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("StoreAchievement(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",AchievementType: ");
			__sb.Append(AchievementType);
			__sb.Append(",Value: ");
			__sb.Append(Value);
			__sb.Append(",GoogleAchievementId: ");
			// StringBuilder.Append with a null string adds nothing, so an unset ID shows as an
			// empty value, e.g. "GoogleAchievementId: ,AppleAchievementId: )".
			__sb.Append(GoogleAchievementId);
			__sb.Append(",AppleAchievementId: ");
			__sb.Append(AppleAchievementId);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
