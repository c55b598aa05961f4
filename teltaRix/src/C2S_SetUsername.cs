/*
 * Carries one optional username string and moves it to and from a tagged binary form through the
 * Serializer helpers. Setting username marks it present and clears the cached size. __Size,
 * Serialize and Deserialize all handle only field 1, with tag 10.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_SetUsername : IProto
	{
		int __size = 0;

		//usernameString
		bool m_has_username = false;
		string m_username;
		public string username
		{
			get
			{
				return m_username;
			}
			set
			{
				m_username = value;
				m_has_username = true;
				__size = 0;
			}
		}

		public C2S_SetUsername()
		{
		}

		public C2S_SetUsername( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				// Without a username, the block is skipped and the size stays 0.
				if(__size == 0 && m_has_username)
				{
				// Tag 10 is field 1 shifted left three bits plus 2, the length-delimited wire
				// type.
				__size += Serializer.GetSize_Varints(10); __size += Serializer.GetSize_String(username);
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
			if(m_has_username)
			{
				Serializer.WriteVarints(bw, 10);
				Serializer.WriteString(bw, username);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// An empty array leaves length at 0, so nothing is read and username stays unset. Fields
		/// other than 1 are skipped.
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
						length -= Serializer.ReadString(br,out m_username);
						m_has_username = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
