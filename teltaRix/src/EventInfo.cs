/*
 * Holds one event record: a required event type, optional buff, knock and death-reason integers,
 * and three repeated fields, namely nested SmallEventInfo messages and two integer lists. Every
 * mutator, including the list helpers, zeroes the cached size so that __Size recomputes. __Size
 * and Serialize walk the fields in the same order, and for each nested message the parent writes
 * that message's __Size as a length prefix before calling its Serialize. Deserialize reads tagged
 * values until the byte count is exhausted, appends repeated entries, and hands each nested
 * message its prefixed length.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace teltaRix
{
    public class EventInfo : IProto
    {

		// Size
		private int __size;

		// eventType[1]
		private int m_eventType;
        /// <summary>
        /// eventType has no presence flag: it is always counted and written, and a value of 0 is
        /// still sent.
        /// </summary>
        public int eventType
        {
            get {
                return m_eventType;
            }
            set {
                m_eventType = value;
				this.__size = 0;
            }
        }

		// events[2]
		private List<SmallEventInfo> m_events = new List<SmallEventInfo>();
        public List<SmallEventInfo> events
        {
            get {
                // ToList returns a new list, so adding to or removing from the result leaves
                // m_events and the cached size unchanged. Use the events_ helpers to change the
                // stored list.
                return m_events.ToList();
            }
            set {
                m_events = value;
                this.__size = 0;
            }
        }

        public int events_Count
        {
            get { return m_events.Count; }
        }

        /// <summary>
        /// Indexes the stored list directly; an idx outside 0..events_Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SmallEventInfo events_Get(int idx)
        {
            return m_events[idx];
        }

        public void events_Set(int idx, SmallEventInfo _val)
        {
            m_events[idx] = _val;
            this.__size = 0;
        }

        public void events_Remove(int idx)
        {
            m_events.RemoveAt(idx);
            this.__size = 0;
        }

        public void events_Add(SmallEventInfo _val)
        {
            m_events.Add(_val);
            this.__size = 0;
        }

		// buffId[3]
		private bool m_has_buffId = false;
        private int m_buffId;
        public int buffId
        {
            get {
                return m_buffId;
            }
            set {
                m_buffId = value;
                m_has_buffId = true;
				this.__size = 0;
            }
        }

		// deadList[4]
		private List<int> m_deadList = new List<int>();
        public List<int> deadList
        {
            get {
                return m_deadList.ToList();
            }
            set {
                m_deadList = value;
                this.__size = 0;
            }
        }

        public int deadList_Count
        {
            get { return m_deadList.Count; }
        }

        public int deadList_Get(int idx)
        {
            return m_deadList[idx];
        }

        public void deadList_Set(int idx, int _val)
        {
            m_deadList[idx] = _val;
            this.__size = 0;
        }

        public void deadList_Remove(int idx)
        {
            m_deadList.RemoveAt(idx);
            this.__size = 0;
        }

        public void deadList_Add(int _val)
        {
            m_deadList.Add(_val);
            this.__size = 0;
        }

		// knock[5]
		private bool m_has_knock = false;
        private int m_knock;
        public int knock
        {
            get {
                return m_knock;
            }
            set {
                m_knock = value;
                m_has_knock = true;
				this.__size = 0;
            }
        }

		// deadReason[6]
		private bool m_has_deadReason = false;
        private int m_deadReason;
        public int deadReason
        {
            get {
                return m_deadReason;
            }
            set {
                m_deadReason = value;
                m_has_deadReason = true;
				this.__size = 0;
            }
        }

		// canAtkFightId[7]
		private List<int> m_canAtkFightId = new List<int>();
        public List<int> canAtkFightId
        {
            get {
                return m_canAtkFightId.ToList();
            }
            set {
                m_canAtkFightId = value;
                this.__size = 0;
            }
        }

        public int canAtkFightId_Count
        {
            get { return m_canAtkFightId.Count; }
        }

        public int canAtkFightId_Get(int idx)
        {
            return m_canAtkFightId[idx];
        }

        public void canAtkFightId_Set(int idx, int _val)
        {
            m_canAtkFightId[idx] = _val;
            this.__size = 0;
        }

        public void canAtkFightId_Remove(int idx)
        {
            m_canAtkFightId.RemoveAt(idx);
            this.__size = 0;
        }

        public void canAtkFightId_Add(int _val)
        {
            m_canAtkFightId.Add(_val);
            this.__size = 0;
        }


        // Constructors.
        public EventInfo() {}
        public EventInfo(byte[] data) { Deserialize(data); }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
					// Key 8 is counted unconditionally because eventType is always written. Key 18
					// is 2<<3 | 2 for each length-delimited events entry.
					__size += Serializer.GetSize_Varints(8);
					__size += Serializer.GetSize_Varints(this.eventType);

					foreach (var val in this.m_events)
					{
						__size += Serializer.GetSize_Varints(18);
						// Each nested entry costs its key, the varint of its own size, and the
						// size itself. For example, with one-byte key and length varints, a 5-byte
						// entry adds 1 + 1 + 5 = 7 bytes.
						__size += Serializer.GetSize_Varints(val.__Size);
						__size += val.__Size;
					}

					if (m_has_buffId)
					{
						__size += Serializer.GetSize_Varints(24);
						__size += Serializer.GetSize_Varints(this.buffId);
					}

					// Each list element is its own key/value pair (key 32 here, 56 for
					// canAtkFightId), not one packed block, so every element repeats its key.
					foreach (var val in this.m_deadList)
					{
						__size += Serializer.GetSize_Varints(32);
						__size += Serializer.GetSize_Varints(val);
					}

					if (m_has_knock)
					{
						__size += Serializer.GetSize_Varints(40);
						__size += Serializer.GetSize_Varints(this.knock);
					}

					if (m_has_deadReason)
					{
						__size += Serializer.GetSize_Varints(48);
						__size += Serializer.GetSize_Varints(this.deadReason);
					}

					foreach (var val in this.m_canAtkFightId)
					{
						__size += Serializer.GetSize_Varints(56);
						__size += Serializer.GetSize_Varints(val);
					}

                }

                return __size;
            }
        }

        public byte[] Serialize() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            Serializer.WriteVarints(bw, 8); // type: 1, size: 0
            Serializer.WriteVarints(bw, this.eventType);

            foreach (var val in this.m_events)
            {
                Serializer.WriteVarints(bw, 18); // type: 2, size: 2
                // The length prefix comes from val.__Size. It has to match the bytes val.Serialize
                // writes next, because Deserialize hands exactly that many bytes to the nested
                // SmallEventInfo.
                Serializer.WriteVarints(bw, val.__Size);
                val.Serialize(bw);
            }
			// buffId is written after all events entries, matching the field order used in __Size.
			if (m_has_buffId)
            {
                Serializer.WriteVarints(bw, 24); // type: 3, size: 0
                Serializer.WriteVarints(bw, this.buffId);
            }

            foreach (var val in this.m_deadList)
            {
                Serializer.WriteVarints(bw, 32); // type: 4, size: 0
                Serializer.WriteVarints(bw, val);
            }
			if (m_has_knock)
            {
                Serializer.WriteVarints(bw, 40); // type: 5, size: 0
                Serializer.WriteVarints(bw, this.knock);
            }

			if (m_has_deadReason)
            {
                Serializer.WriteVarints(bw, 48); // type: 6, size: 0
                Serializer.WriteVarints(bw, this.deadReason);
            }

            foreach (var val in this.m_canAtkFightId)
            {
                Serializer.WriteVarints(bw, 56); // type: 7, size: 0
                Serializer.WriteVarints(bw, val);
            }
        }

        public void Deserialize(byte[] data) {
            System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(data));
            Deserialize(br, data.Length);
        }

        /// <summary>
        /// A second Deserialize into the same instance keeps the existing list entries and appends
        /// the new ones, while scalar fields are overwritten.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br, int length)
        {
            while (length > 0)
            {
                int key;
                length -= Serializer.ReadVarints(br, out key); // type | size
                byte _t = (byte)(key >> 3);

                switch (_t)
                {
                    case 1: // eventType
                        // eventType gets no flag. If its key is absent it keeps its prior value,
                        // which is 0 for a new object.
                        length -= Serializer.ReadVarints(br, out m_eventType);
                        break;

                    case 2: // events
                    {
                        int size;
                        // The nested message reads size bytes from the shared reader. The parent
                        // therefore subtracts that same size from its own remaining length instead
                        // of counting the nested reads itself.
                        length -= Serializer.ReadVarints(br, out size);
                        var val = new SmallEventInfo();
                        val.Deserialize(br, size);
                        length -= size;
                        m_events.Add(val);
                        break;
                    }

                    case 3: // buffId
                        length -= Serializer.ReadVarints(br, out m_buffId);
                        m_has_buffId = true;
                        break;

                    case 4: // deadList
                    {
                        int val;
                        // Each key-32 pair yields one entry, appended in the order seen, so
                        // repeated values are all kept.
                        length -= Serializer.ReadVarints(br, out val);
                        m_deadList.Add(val);
                        break;
                    }

                    case 5: // knock
                        length -= Serializer.ReadVarints(br, out m_knock);
                        m_has_knock = true;
                        break;

                    case 6: // deadReason
                        length -= Serializer.ReadVarints(br, out m_deadReason);
                        m_has_deadReason = true;
                        break;

                    case 7: // canAtkFightId
                    {
                        int val;
                        length -= Serializer.ReadVarints(br, out val);
                        m_canAtkFightId.Add(val);
                        break;
                    }

                    // Unknown field numbers are skipped according to the key's wire type, so the
                    // loop continues past them.
                    default: length -= Serializer.SkipField(br, key); break;
                }
            }
        }
    }
}
