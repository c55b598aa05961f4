/*
 * Carries two optional integers, uid and agree, and moves them to and from a tagged varint form
 * through the Serializer helpers. Setting either one marks it present and clears the cached size,
 * which __Size rebuilds while it is zero. Serialize writes the present fields in field order, and
 * Deserialize reads pairs back in until the length is used up.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_GuildJoinApplyInfo : IProto
	{
		int __size = 0;

		//uidVarint32
		bool m_has_uid = false;
		int m_uid = 0;
		public int uid
		{
			get
			{
				return m_uid;
			}
			set
			{
				m_uid = value;
				m_has_uid = true;
				__size = 0;
			}
		}

		//agreeVarint32
		bool m_has_agree = false;
		int m_agree = 0;
		public int agree
		{
			get
			{
				return m_agree;
			}
			set
			{
				m_agree = value;
				m_has_agree = true;
				__size = 0;
			}
		}

		public C2S_GuildJoinApplyInfo()
		{
		}

		public C2S_GuildJoinApplyInfo( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// Tags 8 and 16 are fields 1 and 2 shifted left three bits with wire type 0.
				if (m_has_uid) { __size += Serializer.GetSize_Varints(8); __size += Serializer.GetSize_Varints(uid); }
				if (m_has_agree) { __size += Serializer.GetSize_Varints(16); __size += Serializer.GetSize_Varints(agree); }
				}
				return __size;
			}
		}

		public byte[] Serialize()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			Serialize(bw);
			return ms.ToArray();
		}

		/// <summary>
		/// Setting agree to 0 still writes tag 16 followed by 0, because presence is tracked by the
		/// flag and not by the value.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			if(m_has_uid)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, uid);
			}
			if(m_has_agree)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, agree);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Reads the backing fields directly, so the cached size is left as it was. Fields that are
		/// not found in the data keep their previous values.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int varint32 = 0;
				length -= Serializer.ReadVarints(br, out varint32);
				byte field = (byte)(varint32 >> 3);
				switch(field)
				{
					case 1:
						length -= Serializer.ReadVarints(br,out m_uid);
						m_has_uid = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br,out m_agree);
						m_has_agree = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
