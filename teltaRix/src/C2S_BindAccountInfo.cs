/*
 * Carries a token and an account id as two optional string fields, and turns them into and back
 * from a tagged binary form through the Serializer helpers. Each setter stores its value, marks
 * the field present and clears the cached size. __Size, Serialize and Deserialize then act only on
 * fields marked present. Each of those fields is encoded as a tag varint followed by its value.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_BindAccountInfo : IProto
	{
		/// <summary>
		/// Cached encoded length. Zero means "not computed", so __Size rebuilds it on any read
		/// while it is zero, and every setter resets it.
		/// </summary>
		int __size = 0;

		//tokenString
		bool m_has_token = false;
		string m_token;
		public string token
		{
			get
			{
				return m_token;
			}
			set
			{
				m_token = value;
				m_has_token = true;
				__size = 0;
			}
		}

		//accountIdString
		bool m_has_accountId = false;
		string m_accountId;
		public string accountId
		{
			get
			{
				return m_accountId;
			}
			set
			{
				m_accountId = value;
				m_has_accountId = true;
				__size = 0;
			}
		}

		public C2S_BindAccountInfo()
		{
		}

		public C2S_BindAccountInfo( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// Tag 10 is field 1 shifted left three bits plus 2, the length-delimited wire type
				// of protocol buffer encoding. Tag 18 is field 2 built the same way.
				if (m_has_token) { __size += Serializer.GetSize_Varints(10); __size += Serializer.GetSize_String(token); }
				if (m_has_accountId) { __size += Serializer.GetSize_Varints(18); __size += Serializer.GetSize_String(accountId); }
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
			if(m_has_token)
			{
				Serializer.WriteVarints(bw, 10);
				Serializer.WriteString(bw, token);
			}
			if(m_has_accountId)
			{
				Serializer.WriteVarints(bw, 18);
				Serializer.WriteString(bw, accountId);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Counts length down by each read helper's return value until it reaches zero. Flags are
		/// only ever set here, so a field that is absent from the data keeps whatever value it had
		/// before.
		/// </summary>
		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int varint32 = 0;
				length -= Serializer.ReadVarints(br, out varint32);
				// Shifting out the three wire-type bits turns tag 18 into field 2. The result is
				// cut to a byte.
				byte field = (byte)(varint32 >> 3);
				switch(field)
				{
					case 1:
						length -= Serializer.ReadString(br,out m_token);
						m_has_token = true;
						break;
					case 2:
						length -= Serializer.ReadString(br,out m_accountId);
						m_has_accountId = true;
						break;
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
