/*
 * Carries an optional integer id and an optional string name, and moves them to and from a tagged
 * binary form through the Serializer helpers. Setters mark each field present and reset the cached
 * size. __Size and Serialize include only the present fields. Deserialize fills the backing fields
 * from tag and value pairs.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_GuildInfo : IProto
	{
		int __size = 0;

		//idVarint32
		bool m_has_id = false;
		int m_id = 0;
		public int id
		{
			get
			{
				return m_id;
			}
			set
			{
				m_id = value;
				m_has_id = true;
				__size = 0;
			}
		}

		//nameString
		bool m_has_name = false;
		string m_name;
		public string name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
				m_has_name = true;
				__size = 0;
			}
		}

		public C2S_GuildInfo()
		{
		}

		public C2S_GuildInfo( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// The id field uses tag 8, which is field 1 as a varint. The name field uses tag
				// 18, which is field 2 with length-delimited wire type 2.
				if (m_has_id) { __size += Serializer.GetSize_Varints(8); __size += Serializer.GetSize_Varints(id); }
				if (m_has_name) { __size += Serializer.GetSize_Varints(18); __size += Serializer.GetSize_String(name); }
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
			if(m_has_id)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, id);
			}
			if(m_has_name)
			{
				Serializer.WriteVarints(bw, 18);
				Serializer.WriteString(bw, name);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Each read helper's return value is taken off length until the loop ends. Unknown fields
		/// are skipped, and flags that were set earlier are never cleared.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int varint32 = 0;
				length -= Serializer.ReadVarints(br, out varint32);
				// For tag 18, shifting right by 3 gives 2, so the name case runs.
				byte field = (byte)(varint32 >> 3);
				switch(field)
				{
					case 1:
						length -= Serializer.ReadVarints(br,out m_id);
						m_has_id = true;
						break;
					case 2:
						length -= Serializer.ReadString(br,out m_name);
						m_has_name = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
