/*
 * Carries a guild creation request with an optional name, qq number and notice, and moves it to
 * and from a tagged binary form through the Serializer helpers. Setters store a value, set its
 * presence flag and zero the cached size. __Size sums the sizes of the present fields, and
 * Serialize writes those fields in field order. Deserialize maps field numbers 1 to 3 back onto
 * the backing fields.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_GuildCreateInfo : IProto
	{
		int __size = 0;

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

		public C2S_GuildCreateInfo()
		{
		}

		public C2S_GuildCreateInfo( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// The name field uses tag 10 and the notice field uses tag 26, which are fields 1
				// and 3 with the length-delimited wire type 2. The qq field uses tag 16, which is
				// field 2 with varint wire type 0.
				if (m_has_name) { __size += Serializer.GetSize_Varints(10); __size += Serializer.GetSize_String(name); }
				if (m_has_qq) { __size += Serializer.GetSize_Varints(16); __size += Serializer.GetSize_Varints(qq); }
				if (m_has_notice) { __size += Serializer.GetSize_Varints(26); __size += Serializer.GetSize_String(notice); }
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
		/// Only fields whose flag is set are written. A name set to null is still marked present
		/// and is handed to WriteString.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			if(m_has_name)
			{
				Serializer.WriteVarints(bw, 10);
				Serializer.WriteString(bw, name);
			}
			if(m_has_qq)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, qq);
			}
			if(m_has_notice)
			{
				Serializer.WriteVarints(bw, 26);
				Serializer.WriteString(bw, notice);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Counts length down by the value each read helper returns, and stops once it is no longer
		/// positive. A repeated field keeps the last value read.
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
						length -= Serializer.ReadString(br,out m_name);
						m_has_name = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br,out m_qq);
						m_has_qq = true;
						break;
					// Tag 26 shifted right three bits gives 3, the notice field.
					case 3:
						length -= Serializer.ReadString(br,out m_notice);
						m_has_notice = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
