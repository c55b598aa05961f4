/*
 * Carries an optional integer qq and an optional string notice, and moves them to and from a
 * tagged binary form through the Serializer helpers. Setters store a value, mark it present and
 * reset the cached size. __Size and Serialize then cover only the present fields. Deserialize
 * reads fields back until the byte count is used up.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_GuildChangeQQNotice : IProto
	{
		int __size = 0;

		//qqVarint32
		bool m_has_qq = false;
		int m_qq = 0;
		public int qq
		{
			get
			{
				return m_qq;
			}
			set
			{
				m_qq = value;
				m_has_qq = true;
				__size = 0;
			}
		}

		//noticeString
		bool m_has_notice = false;
		string m_notice;
		public string notice
		{
			get
			{
				return m_notice;
			}
			set
			{
				m_notice = value;
				m_has_notice = true;
				__size = 0;
			}
		}

		public C2S_GuildChangeQQNotice()
		{
		}

		public C2S_GuildChangeQQNotice( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// The qq field gets varint tag 8, which is field 1 with wire type 0. The notice
				// field gets tag 18, which is field 2 with wire type 2, a length-delimited string.
				if (m_has_qq) { __size += Serializer.GetSize_Varints(8); __size += Serializer.GetSize_Varints(qq); }
				if (m_has_notice) { __size += Serializer.GetSize_Varints(18); __size += Serializer.GetSize_String(notice); }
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
			if(m_has_qq)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, qq);
			}
			if(m_has_notice)
			{
				Serializer.WriteVarints(bw, 18);
				Serializer.WriteString(bw, notice);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Fields that are absent from the data keep their earlier values. A repeated field ends up
		/// with the last value read.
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
						length -= Serializer.ReadVarints(br,out m_qq);
						m_has_qq = true;
						break;
					case 2:
						length -= Serializer.ReadString(br,out m_notice);
						m_has_notice = true;
						break;
					// Field numbers other than 1 and 2 go to SkipField along with their full tag,
					// and the count it returns is taken off length.
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
