/*
 * Carries three optional integers, fromKind, toKind and count, and moves them to and from a tagged
 * varint form through the Serializer helpers. Each setter marks its field present and zeroes the
 * cached size. __Size and Serialize then cover only the fields marked present, in the order 1, 2,
 * 3. Deserialize walks tag and value pairs, dispatching on the field number taken from each tag.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_GuildChangeSoul : IProto
	{
		/// <summary>
		/// Holds the cached encoded length, where zero forces __Size to recompute. With nothing
		/// set, the result stays zero, so every read recomputes it.
		/// </summary>
		int __size = 0;

		//fromKindVarint32
		bool m_has_fromKind = false;
		int m_fromKind = 0;
		public int fromKind
		{
			get
			{
				return m_fromKind;
			}
			set
			{
				m_fromKind = value;
				m_has_fromKind = true;
				__size = 0;
			}
		}

		//toKindVarint32
		bool m_has_toKind = false;
		int m_toKind = 0;
		public int toKind
		{
			get
			{
				return m_toKind;
			}
			set
			{
				m_toKind = value;
				m_has_toKind = true;
				__size = 0;
			}
		}

		//countVarint32
		bool m_has_count = false;
		int m_count = 0;
		public int count
		{
			get
			{
				return m_count;
			}
			set
			{
				m_count = value;
				m_has_count = true;
				__size = 0;
			}
		}

		public C2S_GuildChangeSoul()
		{
		}

		public C2S_GuildChangeSoul( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// Tags 8, 16 and 24 are fields 1, 2 and 3 shifted left three bits with wire type 0
				// for varints.
				if (m_has_fromKind) { __size += Serializer.GetSize_Varints(8); __size += Serializer.GetSize_Varints(fromKind); }
				if (m_has_toKind) { __size += Serializer.GetSize_Varints(16); __size += Serializer.GetSize_Varints(toKind); }
				if (m_has_count) { __size += Serializer.GetSize_Varints(24); __size += Serializer.GetSize_Varints(count); }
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
		/// Writes each present field as its tag followed by its value. Fields that were never set
		/// are left out of the output.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			if(m_has_fromKind)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, fromKind);
			}
			if(m_has_toKind)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, toKind);
			}
			if(m_has_count)
			{
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, count);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Counts length down by each read helper's return value. The backing fields are written
		/// directly, so the setters and their size reset are bypassed here.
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
						length -= Serializer.ReadVarints(br,out m_fromKind);
						m_has_fromKind = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br,out m_toKind);
						m_has_toKind = true;
						break;
					case 3:
						length -= Serializer.ReadVarints(br,out m_count);
						m_has_count = true;
						break;
					// Any field number without a case, including 0, is passed to SkipField
					// together with its tag.
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
