/*
 * Carries two optional integers, eventType and useTime, and moves them to and from a tagged varint
 * form through the Serializer helpers. Setters record the value, mark it present and zero the
 * cached size. __Size and Serialize cover the present fields in field order. Deserialize maps
 * field numbers 1 and 2 back onto the backing fields.
 */
using System.IO;

namespace teltaRix
{
    public class C2S_SlogClientInfo : IProto
	{
		/// <summary>
		/// Holds the cached encoded length, where zero means it must be recomputed. Setters reset
		/// it, while Deserialize writes the backing fields directly and leaves it untouched.
		/// </summary>
		int __size = 0;

		//eventTypeVarint32
		bool m_has_eventType = false;
		int m_eventType = 0;
		public int eventType
		{
			get
			{
				return m_eventType;
			}
			set
			{
				m_eventType = value;
				m_has_eventType = true;
				__size = 0;
			}
		}

		//useTimeVarint32
		bool m_has_useTime = false;
		int m_useTime = 0;
		public int useTime
		{
			get
			{
				return m_useTime;
			}
			set
			{
				m_useTime = value;
				m_has_useTime = true;
				__size = 0;
			}
		}

		public C2S_SlogClientInfo()
		{
		}

		public C2S_SlogClientInfo( byte[] data )
		{
			Deserialize(data);
		}

		public int __Size
		{
			get
			{
				if(__size == 0)
				{
				// Tag 8 is field 1 and tag 16 is field 2, each shifted left three bits with wire
				// type 0.
				if (m_has_eventType) { __size += Serializer.GetSize_Varints(8); __size += Serializer.GetSize_Varints(eventType); }
				if (m_has_useTime) { __size += Serializer.GetSize_Varints(16); __size += Serializer.GetSize_Varints(useTime); }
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
			if(m_has_eventType)
			{
				Serializer.WriteVarints(bw, 8);
				Serializer.WriteVarints(bw, eventType);
			}
			if(m_has_useTime)
			{
				Serializer.WriteVarints(bw, 16);
				Serializer.WriteVarints(bw, useTime);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		
		/// <summary>
		/// Loops while length is positive, subtracting what each read helper returns. A repeated
		/// field keeps the last value read.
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
						length -= Serializer.ReadVarints(br,out m_eventType);
						m_has_eventType = true;
						break;
					case 2:
						length -= Serializer.ReadVarints(br,out m_useTime);
						m_has_useTime = true;
						break;
					// Any other field number is handed to SkipField with its full tag, so the wire
					// type in its low three bits is still available.
					default: length -= Serializer.SkipField(br, varint32); break;
				}
			}
		}
	}
}
