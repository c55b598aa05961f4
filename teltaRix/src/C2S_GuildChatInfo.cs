/*
 * Carries one optional chat string and moves it to and from a tagged binary form through the
 * Serializer helpers. Setting chat marks it present and clears the cached size. __Size, Serialize
 * and Deserialize all handle only field 1, with tag 10.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_GuildChatInfo : IProto
	{
		int __size = 0;

		//chatString
		bool m_has_chat = false;
		string m_chat;
		public string chat
		{
			get
			{
				return m_chat;
			}
			set
			{
				m_chat = value;
				m_has_chat = true;
				__size = 0;
			}
		}

		public C2S_GuildChatInfo()
		{
		}

		public C2S_GuildChatInfo( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				// When chat was never set, this block is skipped and 0 is returned.
				if(__size == 0 && m_has_chat)
				{
				// Tag 10 is field 1 shifted left three bits plus 2, the length-delimited wire
				// type.
				__size += Serializer.GetSize_Varints(10); __size += Serializer.GetSize_String(chat);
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
			if(m_has_chat)
			{
				Serializer.WriteVarints(bw, 10);
				Serializer.WriteString(bw, chat);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// With an empty array, length is 0 and the loop never runs, so chat stays unset. Other
		/// field numbers are skipped.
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
						length -= Serializer.ReadString(br,out m_chat);
						m_has_chat = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
