/*
 * Carries a deposit request of four optional integers and two optional strings, and moves it to
 * and from a tagged binary form through the Serializer helpers. Every property setter records its
 * value, sets a matching presence flag and zeroes the cached size. __Size sums tag and value sizes
 * for present fields only, and Serialize writes those fields in field-number order. Deserialize
 * reads tag and value pairs back into the backing fields and sets their flags.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_CreateDepositInfo : IProto
	{
		/// <summary>
		/// Holds the cached encoded length, where zero means it must be recomputed. Every setter
		/// writes zero here so that a changed value is re-measured.
		/// </summary>
		int __size = 0;

		//channelVarint32
		bool m_has_channel = false;
		/// <summary>
		/// Defaults to 0 but is encoded only once the flag above is set, through the property or
		/// through Deserialize.
		/// </summary>
		int m_channel = 0;
		public int channel
		{
			get
			{
				return m_channel;
			}
			set
			{
				// Any assignment, including 0, marks the field present, so Serialize will write
				// it.
				m_channel = value;
				m_has_channel = true;
				__size = 0;
			}
		}

		//rTypeVarint32
		bool m_has_rType = false;
		int m_rType = 0;
		public int rType
		{
			get
			{
				return m_rType;
			}
			set
			{
				m_rType = value;
				m_has_rType = true;
				__size = 0;
			}
		}

		//moneyVarint32
		bool m_has_money = false;
		int m_money = 0;
		public int money
		{
			get
			{
				return m_money;
			}
			set
			{
				m_money = value;
				m_has_money = true;
				__size = 0;
			}
		}

		//str1String
		bool m_has_str1 = false;
		string m_str1;
		public string str1
		{
			get
			{
				return m_str1;
			}
			set
			{
				m_str1 = value;
				m_has_str1 = true;
				__size = 0;
			}
		}

		//str2String
		bool m_has_str2 = false;
		string m_str2;
		public string str2
		{
			get
			{
				return m_str2;
			}
			set
			{
				m_str2 = value;
				m_has_str2 = true;
				__size = 0;
			}
		}

		//var1Varint32
		bool m_has_var1 = false;
		int m_var1 = 0;
		public int var1
		{
			get
			{
				return m_var1;
			}
			set
			{
				m_var1 = value;
				m_has_var1 = true;
				__size = 0;
			}
		}

		public C2S_CreateDepositInfo()
		{
		}

		public C2S_CreateDepositInfo( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// Integer fields use varint tags: 8, 16, 24 and 48 are fields 1, 2, 3 and 6
				// shifted left three bits with wire type 0.
				if (m_has_channel) { __size += Serializer.GetSize_Varints(8); __size += Serializer.GetSize_Varints(channel); }
				if (m_has_rType) { __size += Serializer.GetSize_Varints(16); __size += Serializer.GetSize_Varints(rType); }
				if (m_has_money) { __size += Serializer.GetSize_Varints(24); __size += Serializer.GetSize_Varints(money); }
				// The string fields use tags 34 and 42, which are fields 4 and 5 shifted left
				// three bits with wire type 2.
				if (m_has_str1) { __size += Serializer.GetSize_Varints(34); __size += Serializer.GetSize_String(str1); }
				if (m_has_str2) { __size += Serializer.GetSize_Varints(42); __size += Serializer.GetSize_String(str2); }
				if (m_has_var1) { __size += Serializer.GetSize_Varints(48); __size += Serializer.GetSize_Varints(var1); }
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
		/// Unset fields are skipped entirely rather than written as zero or empty. A message with
		/// nothing set therefore produces no bytes.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			if(m_has_channel)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, channel);
			}
			if(m_has_rType)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, rType);
			}
			if(m_has_money)
			{
				Serializer.WriteVarints(bw, 24);
				Serializer.WriteVarints(bw, money);
			}
			if(m_has_str1)
			{
				Serializer.WriteVarints(bw, 34);
				Serializer.WriteString(bw, str1);
			}
			if(m_has_str2)
			{
				Serializer.WriteVarints(bw, 42);
				Serializer.WriteString(bw, str2);
			}
			if(m_has_var1)
			{
				Serializer.WriteVarints(bw, 48);
				Serializer.WriteVarints(bw, var1);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Loops until length falls to zero, subtracting the return value of each read helper. When
		/// a field number repeats, the later value overwrites the earlier one.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int varint32 = 0;
				length -= Serializer.ReadVarints(br, out varint32);
				// Tag 42 shifted right three bits gives 5, which selects the str2 case below.
				byte field = (byte)(varint32 >> 3);
				switch(field)
				{
					case 1:
						length -= Serializer.ReadVarints(br,out m_channel);
						m_has_channel = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br,out m_rType);
						m_has_rType = true;
						break;
					case 3:
						length -= Serializer.ReadVarints(br,out m_money);
						m_has_money = true;
						break;
					case 4:
						length -= Serializer.ReadString(br,out m_str1);
						m_has_str1 = true;
						break;
					case 5:
						length -= Serializer.ReadString(br,out m_str2);
						m_has_str2 = true;
						break;
					case 6:
						length -= Serializer.ReadVarints(br,out m_var1);
						m_has_var1 = true;
						break;
					// The full tag, not only the field number, is passed along so that the helper
					// can see the wire type of an unknown field.
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
