/*
 * Describes a single deck as a message and converts it to and from a tag-prefixed byte stream.
 * Each optional scalar pairs with a has flag, and Serialize and __Size emit the scalar only when
 * that flag is set. Each repeated value gets its own tag. __Size and Serialize walk the fields in
 * the same order, so the size computed for a deck matches the bytes written for it. That matters
 * when a deck is nested, because the enclosing message writes this size as the deck's length
 * prefix. Deserialize counts down the byte budget it is given and dispatches on the field number
 * taken from each tag.
 */
using System.IO;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// One deck: its slot, hero (job), name, cards and the hero's equipment. The cards are nested
    /// CardInfo messages, each written length-prefixed under field 4.
    /// </summary>
    public class GroupCardInfo : IProto
    {
        /// <summary>
        /// Cached encoded size, where 0 means "not computed". Every setter resets it to 0 so that
        /// __Size recomputes after a change.
        /// </summary>
        int __size;

        /// <summary>
        /// Set by the setter or by Deserialize, even for the value 0. Nothing shown clears it
        /// again, so once set, the field stays in the output.
        /// </summary>
        bool m_has_cardIndex;
        int m_cardIndex;
        public int cardIndex
        {
            get { return m_cardIndex; }
            set { m_cardIndex = value; m_has_cardIndex = true; __size = 0; }
        }

        bool m_has_jobId;
        int m_jobId;
        public int jobId
        {
            get { return m_jobId; }
            set { m_jobId = value; m_has_jobId = true; __size = 0; }
        }

        bool m_has_name;
        string m_name;
        public string name
        {
            get { return m_name; }
            // Assigning null clears the flag, so a null name is left out rather than written.
            set { m_name = value; m_has_name = value != null; __size = 0; }
        }

        List<CardInfo> m_cardList = new List<CardInfo>();
        public List<CardInfo> cardList
        {
            // Returns a copy, so adding to the returned list does not change the deck. To change
            // the cards, assign a new list through the setter, which also resets the cached size.
            get { return new List<CardInfo>(m_cardList); }
            // Stores the given list itself, not a copy.
            set { m_cardList = value; __size = 0; }
        }
        public int cardList_Count
        {
            get { return m_cardList.Count; }
        }

        List<int> m_equipList = new List<int>();
        public List<int> equipList
        {
            get { return new List<int>(m_equipList); }
            set { m_equipList = value; __size = 0; }
        }
        public int equipList_Count
        {
            get { return m_equipList.Count; }
        }

        public GroupCardInfo() {}
        public GroupCardInfo(byte[] data) { Deserialize(data); }

        public int __Size
        {
            get
            {
                // A deck with no fields sums to 0, so its size is recomputed on every call.
                if (__size == 0)
                {
                    if (m_has_cardIndex) { __size += Serializer.GetSize_Varints(1 << 3); __size += Serializer.GetSize_Varints(cardIndex); }
                    if (m_has_jobId) { __size += Serializer.GetSize_Varints(2 << 3); __size += Serializer.GetSize_Varints(jobId); }
                    if (m_has_name) { __size += Serializer.GetSize_Varints(3 << 3 | 2); __size += Serializer.GetSize_String(name); }
                    // The tag is 4 << 3 | 2 = 34, marking a length-delimited field. Each card
                    // costs its tag, the varint of its size, and its body.
                    foreach (var item in m_cardList) { __size += Serializer.GetSize_Varints(4 << 3 | 2); __size += Serializer.GetSize_Varints(item.__Size); __size += item.__Size; }
                    // Equipment ids are written one tag each (5 << 3 = 40, varint wire type), not
                    // packed.
                    foreach (var item in m_equipList) { __size += Serializer.GetSize_Varints(5 << 3); __size += Serializer.GetSize_Varints(item); }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream(); BinaryWriter bw = new BinaryWriter(ms); Serialize(bw); return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            if (m_has_cardIndex) { Serializer.WriteVarints(bw, 1 << 3); Serializer.WriteVarints(bw, cardIndex); }
            if (m_has_jobId) { Serializer.WriteVarints(bw, 2 << 3); Serializer.WriteVarints(bw, jobId); }
            if (m_has_name) { Serializer.WriteVarints(bw, 3 << 3 | 2); Serializer.WriteString(bw, name); }
            // The prefix is item.__Size, so a card's __Size must equal exactly what its Serialize
            // writes, or the reader loses its place.
            foreach (var item in m_cardList) { Serializer.WriteVarints(bw, 4 << 3 | 2); Serializer.WriteVarints(bw, item.__Size); item.Serialize(bw); }
            foreach (var item in m_equipList) { Serializer.WriteVarints(bw, 5 << 3); Serializer.WriteVarints(bw, item); }
        }

        public void Deserialize(byte[] data)
        {
            // A null array throws on data.Length. The whole array is taken as the message body.
            BinaryReader br = new BinaryReader(new MemoryStream(data)); Deserialize(br, data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // length is the remaining byte budget. Each read subtracts the bytes it consumed, and
            // the loop stops once the budget reaches 0.
            while (length > 0)
            {
                int w;
                length -= Serializer.ReadVarints(br, out w);
                // The low three bits are the wire type. Shifting them off leaves the field number.
                switch ((byte)(w >> 3))
                {
                case 1: length -= Serializer.ReadVarints(br, out m_cardIndex); m_has_cardIndex = true; break;
                case 2: length -= Serializer.ReadVarints(br, out m_jobId); m_has_jobId = true; break;
                case 3: length -= Serializer.ReadString(br, out m_name); m_has_name = true; break;
                case 4:
                    { int size_cardList; length -= Serializer.ReadVarints(br, out size_cardList); var item = new CardInfo(); item.Deserialize(br, size_cardList); length -= size_cardList; m_cardList.Add(item); }
                    break;
                // Appended to whatever the list already holds, so deserializing twice into one
                // instance accumulates entries.
                case 5: { int item; length -= Serializer.ReadVarints(br, out item); m_equipList.Add(item); } break;
                // Unknown field numbers are skipped using the tag, and parsing resumes at the next
                // tag.
                default: length -= Serializer.SkipField(br, w); break;
                }
            }
        }
    }
}
