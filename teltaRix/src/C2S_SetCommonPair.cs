/*
 * Carries an optional key and an optional value, both strings, and moves them to and from a tagged
 * binary form through the Serializer helpers. Setters store the string, mark it present and zero
 * the cached size. __Size and Serialize cover only the present fields, using tags 10 and 18.
 * Deserialize reads them back by field number.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_SetCommonPair : IProto
	{
		int __size = 0;

		//keyString
		bool m_has_key = false;
		string m_key;
		public string key
		{
			get
			{
				return m_key;
			}
			set
			{
				m_key = value;
				m_has_key = true;
				__size = 0;
			}
		}

		//valueString
		bool m_has_value = false;
		string m_value;
		/// <summary>
		/// Inside the setter below, value is the implicit setter parameter, not this property, so
		/// m_value receives the assigned string.
		/// </summary>
		public string value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
				m_has_value = true;
				__size = 0;
			}
		}

		public C2S_SetCommonPair()
		{
		}

		public C2S_SetCommonPair( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// Tags 10 and 18 are fields 1 and 2 shifted left three bits with the
				// length-delimited wire type 2.
				if (m_has_key) { __size += Serializer.GetSize_Varints(10); __size += Serializer.GetSize_String(key); }
				if (m_has_value) { __size += Serializer.GetSize_Varints(18); __size += Serializer.GetSize_String(value); }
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
			if(m_has_key)
			{
				Serializer.WriteVarints(bw, 10);
				Serializer.WriteString(bw, key);
			}
			if(m_has_value)
			{
				Serializer.WriteVarints(bw, 18);
				Serializer.WriteString(bw, value);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Counts length down by each read helper's return value until it is no longer positive.
		/// Unknown field numbers are skipped, and a repeated key or value keeps the last one read.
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
						length -= Serializer.ReadString(br,out m_key);
						m_has_key = true;
						break;
					case 2:
						length -= Serializer.ReadString(br,out m_value);
						m_has_value = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
