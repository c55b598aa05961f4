/*
 * Carries two optional integers, a deck id and an opponent uid, and moves them to and from a
 * tagged varint form through the Serializer helpers. Setters mark each field present and clear the
 * cached size, which __Size recomputes only while it is zero. Serialize writes the present fields
 * in field order, and Deserialize reads tag and value pairs back in until the given length is used
 * up.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_GuildChallenge : IProto
	{
		int __size = 0;

		//deckIdVarint32
		bool m_has_deckId = false;
		int m_deckId = 0;
		public int deckId
		{
			get
			{
				return m_deckId;
			}
			set
			{
				m_deckId = value;
				m_has_deckId = true;
				__size = 0;
			}
		}

		//oppUidVarint32
		bool m_has_oppUid = false;
		int m_oppUid = 0;
		public int oppUid
		{
			get
			{
				return m_oppUid;
			}
			set
			{
				m_oppUid = value;
				m_has_oppUid = true;
				__size = 0;
			}
		}

		public C2S_GuildChallenge()
		{
		}

		public C2S_GuildChallenge( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// Tag 8 is field 1 and tag 16 is field 2. Each is the field number shifted left
				// three bits with wire type 0 for a varint.
				if (m_has_deckId) { __size += Serializer.GetSize_Varints(8); __size += Serializer.GetSize_Varints(deckId); }
				if (m_has_oppUid) { __size += Serializer.GetSize_Varints(16); __size += Serializer.GetSize_Varints(oppUid); }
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

		public void Serialize(BinaryWriter bw)
		{
			if(m_has_deckId)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, deckId);
			}
			if(m_has_oppUid)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, oppUid);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Each read helper's return value is subtracted from length, and the loop stops once
		/// length is no longer positive. Flags are only ever set, never cleared.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int varint32 = 0;
				length -= Serializer.ReadVarints(br, out varint32);
				// For tag 16, the shift by 3 gives 2, which selects the oppUid case.
				byte field = (byte)(varint32 >> 3);
				switch(field)
				{
					case 1:
						length -= Serializer.ReadVarints(br,out m_deckId);
						m_has_deckId = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br,out m_oppUid);
						m_has_oppUid = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
