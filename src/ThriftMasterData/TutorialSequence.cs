/*
 * Holds one row of a tutorial sequence, linking a sequence Id to one TutorialStep by
 * TutorialStepId at the position given by StepOrder, and converts it to and from a Thrift struct.
 * Several rows share the same Id; FullSequence in the Model partial collects them and sorts them
 * by StepOrder. Five fields, including the IsRequired bool, are required on the wire. The four
 * scene and popup strings are optional, and their setters raise matching __isset flags that Write
 * checks together with a non-null test.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the TutorialSequence table, serialized as a Thrift struct with field IDs 1 to 9. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class TutorialSequence : BridaFen.Pulse.Domain.Models.MasterDataModel, ITutorialSequence, TBase
	{
		public Isset __isset;

		/// <summary>
		/// Not unique per row: every step of one sequence carries the same Id, which is how
		/// FullSequence finds its siblings.
		/// </summary>
		public long Id { get; set; }

		public int SeqOrder { get; set; }

		public bool IsRequired { get; set; }

		/// <summary>
		/// Key that Step passes to DataModelService to fetch the TutorialStep.
		/// </summary>
		public long TutorialStepId { get; set; }

		/// <summary>
		/// Sort key for FullSequence; ties keep no guaranteed order.
		/// </summary>
		public int StepOrder { get; set; }

		private string _sceneAt;

		public string SceneAt
		{
			get
			{
				return _sceneAt;
			}
			set
			{
				__isset.sceneAt = true;
				this._sceneAt = value;
			}
		}

		private string _sceneModel;

		public string SceneModel
		{
			get
			{
				return _sceneModel;
			}
			set
			{
				__isset.sceneModel = true;
				this._sceneModel = value;
			}
		}

		private string _popupAt;

		public string PopupAt
		{
			get
			{
				return _popupAt;
			}
			set
			{
				__isset.popupAt = true;
				this._popupAt = value;
			}
		}

		private string _popupModel;

		public string PopupModel
		{
			get
			{
				return _popupModel;
			}
			set
			{
				__isset.popupModel = true;
				this._popupModel = value;
			}
		}

		/// <summary>
		/// One flag per optional string, all false on a new instance; each is raised by its setter,
		/// even for a null value.
		/// </summary>
		[Serializable]
		public struct Isset
		{
			public bool sceneAt;
			public bool sceneModel;
			public bool popupAt;
			public bool popupModel;
		}

		public TutorialSequence()
		{
		}

		/// <summary>
		/// Fills the five required fields only; the scene and popup strings remain unset and are
		/// not written.
		/// </summary>
		public TutorialSequence(long id, int seqOrder, bool isRequired, long tutorialStepId, int stepOrder) : this()
		{
			this.Id = id;
			this.SeqOrder = seqOrder;
			this.IsRequired = isRequired;
			this.TutorialStepId = tutorialStepId;
			this.StepOrder = stepOrder;
		}

		public void Read(TProtocol iprot)
		{
			// One local flag per required field, reset on each call, so an earlier Read cannot
			// satisfy these checks.
			bool isset_id1 = false;
			bool isset_seqOrder2 = false;
			bool isset_isRequired3 = false;
			bool isset_tutorialStepId4 = false;
			bool isset_stepOrder5 = false;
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
						if (field.Type == TType.I32)
						{
							SeqOrder = iprot.ReadI32();
							isset_seqOrder2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// IsRequired is read only from a Bool field; an integer 0 or 1 under ID 3
						// is skipped and leads to the exception below.
						if (field.Type == TType.Bool)
						{
							IsRequired = iprot.ReadBool();
							isset_isRequired3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I64)
						{
							TutorialStepId = iprot.ReadI64();
							isset_tutorialStepId4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32)
						{
							StepOrder = iprot.ReadI32();
							isset_stepOrder5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Optional strings absent from the stream leave an instance's earlier values
					// and flags as they were.
					case 6:
						if (field.Type == TType.String)
						{
							SceneAt = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String)
						{
							SceneModel = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.String)
						{
							PopupAt = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.String)
						{
							PopupModel = iprot.ReadString();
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
			// Checks run in field-ID order after ReadStructEnd; every failure throws the same
			// INVALID_DATA exception, with no message naming the field.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_seqOrder2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_isRequired3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_tutorialStepId4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_stepOrder5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("TutorialSequence");
			oprot.WriteStructBegin(struc);
			// A single TField is reused; each WriteFieldBegin call receives its current Name, Type
			// and ID.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "seqOrder";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(SeqOrder);
			oprot.WriteFieldEnd();
			// IsRequired is written as a Thrift Bool, matching the type Read accepts for ID 3.
			field.Name = "isRequired";
			field.Type = TType.Bool;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(IsRequired);
			oprot.WriteFieldEnd();
			field.Name = "tutorialStepId";
			field.Type = TType.I64;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(TutorialStepId);
			oprot.WriteFieldEnd();
			field.Name = "stepOrder";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(StepOrder);
			oprot.WriteFieldEnd();
			// Each optional string is written only when its flag is set and it is non-null, so a
			// row built with the five-argument constructor writes IDs 1 to 5 and then the Stop
			// marker.
			if (SceneAt != null && __isset.sceneAt)
			{
				field.Name = "sceneAt";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(SceneAt);
				oprot.WriteFieldEnd();
			}
			if (SceneModel != null && __isset.sceneModel)
			{
				field.Name = "sceneModel";
				field.Type = TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(SceneModel);
				oprot.WriteFieldEnd();
			}
			if (PopupAt != null && __isset.popupAt)
			{
				field.Name = "popupAt";
				field.Type = TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(PopupAt);
				oprot.WriteFieldEnd();
			}
			if (PopupModel != null && __isset.popupModel)
			{
				field.Name = "popupModel";
				field.Type = TType.String;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(PopupModel);
				oprot.WriteFieldEnd();
			}
			// The Stop marker ends Read's loop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("TutorialSequence(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",SeqOrder: ");
			__sb.Append(SeqOrder);
			__sb.Append(",IsRequired: ");
			// Appending a bool gives "True" or "False"; null strings append nothing.
			__sb.Append(IsRequired);
			__sb.Append(",TutorialStepId: ");
			__sb.Append(TutorialStepId);
			__sb.Append(",StepOrder: ");
			__sb.Append(StepOrder);
			__sb.Append(",SceneAt: ");
			__sb.Append(SceneAt);
			__sb.Append(",SceneModel: ");
			__sb.Append(SceneModel);
			__sb.Append(",PopupAt: ");
			__sb.Append(PopupAt);
			__sb.Append(",PopupModel: ");
			__sb.Append(PopupModel);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
