/*
 * Carries a shop purchase request with two optional integers, id and bRmb, and moves it to and
 * from a tagged varint form through the Serializer helpers. Setters mark each field present and
 * reset the cached size. __Size and Serialize include only the fields marked present. Deserialize
 * walks tag and value pairs until the length is used up.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_ShopBuyIdInfo : IProto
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

		//bRmbVarint32
		bool m_has_bRmb = false;
		int m_bRmb = 0;
		public int bRmb
		{
			get
			{
				return m_bRmb;
			}
			set
			{
				m_bRmb = value;
				m_has_bRmb = true;
				__size = 0;
			}
		}

		public C2S_ShopBuyIdInfo()
		{
		}

		public C2S_ShopBuyIdInfo( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// Tags 8 and 16 are fields 1 and 2 shifted left three bits with varint wire type
				// 0.
				if (m_has_id) { __size += Serializer.GetSize_Varints(8); __size += Serializer.GetSize_Varints(id); }
				if (m_has_bRmb) { __size += Serializer.GetSize_Varints(16); __size += Serializer.GetSize_Varints(bRmb); }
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
		/// Writes id and then bRmb, each only when it has been set. Each field is written as its
		/// tag followed by its varint value.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			if(m_has_id)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, id);
			}
			if(m_has_bRmb)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, bRmb);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Subtracts each read helper's return value from length. Present flags are only set here
		/// and never cleared, so a value from earlier data stays in place.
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
						length -= Serializer.ReadVarints(br,out m_id);
						m_has_id = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br,out m_bRmb);
						m_has_bRmb = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
