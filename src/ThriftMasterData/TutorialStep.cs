/*
 * Holds one tutorial step row and converts it to and from a Thrift struct. Id, ConditionGroup and
 * ActionGroup are required; the two analytics strings are optional, and their setters raise
 * __isset flags that Write checks alongside a non-null test. ConditionGroup and ActionGroup are
 * the keys the Model partial uses to collect TutorialCondition and TutorialAction rows by their
 * GroupId.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the TutorialStep table, serialized as a Thrift struct with field IDs 1 to 5. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class TutorialStep : BridaFen.Pulse.Domain.Models.MasterDataModel, ITutorialStep, TBase
	{
		public Isset __isset;

		public long Id { get; set; }

		/// <summary>
		/// Several conditions can share this value; Conditions returns every TutorialCondition
		/// whose GroupId equals it.
		/// </summary>
		public long ConditionGroup { get; set; }

		/// <summary>
		/// Actions gathers every TutorialAction with this GroupId and orders them by Order.
		/// </summary>
		public long ActionGroup { get; set; }

		private string _begAnalytics;

		public string BegAnalytics
		{
			get
			{
				return _begAnalytics;
			}
			set
			{
				__isset.begAnalytics = true;
				this._begAnalytics = value;
			}
		}

		private string _endAnalytics;

		public string EndAnalytics
		{
			get
			{
				return _endAnalytics;
			}
			set
			{
				__isset.endAnalytics = true;
				this._endAnalytics = value;
			}
		}

		/// <summary>
		/// Both flags start false and are raised only by the setters, null assignments included.
		/// </summary>
		[Serializable]
		public struct Isset
		{
			public bool begAnalytics;
			public bool endAnalytics;
		}

		public TutorialStep()
		{
		}

		/// <summary>
		/// Leaves BegAnalytics and EndAnalytics unset, so Write emits IDs 1 to 3 only.
		/// </summary>
		public TutorialStep(long id, long conditionGroup, long actionGroup) : this()
		{
			this.Id = id;
			this.ConditionGroup = conditionGroup;
			this.ActionGroup = actionGroup;
		}

		public void Read(TProtocol iprot)
		{
			// Reset per call; a missing or wrongly typed required field makes the call throw after
			// the struct is consumed, while absent analytics strings keep their prior values.
			bool isset_id1 = false;
			bool isset_conditionGroup2 = false;
			bool isset_actionGroup3 = false;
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
							ConditionGroup = iprot.ReadI64();
							isset_conditionGroup2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I64)
						{
							ActionGroup = iprot.ReadI64();
							isset_actionGroup3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String)
						{
							BegAnalytics = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							EndAnalytics = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// All three failures raise the same INVALID_DATA exception, checked in field-ID order.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_conditionGroup2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_actionGroup3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("TutorialStep");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "conditionGroup";
			field.Type = TType.I64;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(ConditionGroup);
			oprot.WriteFieldEnd();
			field.Name = "actionGroup";
			field.Type = TType.I64;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(ActionGroup);
			oprot.WriteFieldEnd();
			// An empty string is non-null and so is written; null or never-assigned values are
			// left out.
			if (BegAnalytics != null && __isset.begAnalytics)
			{
				field.Name = "begAnalytics";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(BegAnalytics);
				oprot.WriteFieldEnd();
			}
			if (EndAnalytics != null && __isset.endAnalytics)
			{
				field.Name = "endAnalytics";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(EndAnalytics);
				oprot.WriteFieldEnd();
			}
			// The Stop marker ends Read's loop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("TutorialStep(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",ConditionGroup: ");
			__sb.Append(ConditionGroup);
			__sb.Append(",ActionGroup: ");
			__sb.Append(ActionGroup);
			__sb.Append(",BegAnalytics: ");
			// Null analytics strings append nothing, e.g. "BegAnalytics: ,EndAnalytics: )".
			__sb.Append(BegAnalytics);
			__sb.Append(",EndAnalytics: ");
			__sb.Append(EndAnalytics);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
