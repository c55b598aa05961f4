/*
 * Carries a repeated list of integers as a protobuf-style message. Every element is written as its
 * own tag 8 (field 1, varint) plus its value, so an empty list encodes to no bytes. The list is
 * reached through a copy-returning getter and index helpers, and each mutating helper clears the
 * cached size so __Size recomputes. Deserialize appends each decoded value to the list in stream
 * order.
 */
using System.Linq;
using System.IO;
using System.Collections.Generic;
namespace teltaRix
{
    public class C2S_BattleChangeInfo : IProto
    {
        private int __size = 0;
        private List<int> m_cards = new List<int>();
        /// <summary>
        /// The getter hands back a new list built by ToList, so editing the returned list leaves
        /// the message unchanged. The setter stores the given list reference itself.
        /// </summary>
        public List<int> cards { get { return m_cards.ToList(); } set { m_cards = value; __size = 0; } }
        public int cards_Count { get { return m_cards.Count; } }
        public int cards_Get(int idx) { return m_cards[idx]; }
        public void cards_Set(int idx, int _val) { m_cards[idx] = _val; __size = 0; }
        public void cards_Remove(int idx) { m_cards.RemoveAt(idx); __size = 0; }
        public void cards_Add(int _val) { m_cards.Add(_val); __size = 0; }
        public C2S_BattleChangeInfo()
        {
        }
        public C2S_BattleChangeInfo(byte[] data)
        {
            this.Deserialize(data);
        }
        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // Each element adds one tag and one value. If both fit in one varint byte,
                    // three small cards total 6.
                    foreach (var e in m_cards)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(e);
                    }
                }
                return __size;
            }
        }
        public byte[] Serialize()
        {
            var stream = new MemoryStream();
            var bw = new BinaryWriter(stream);
            this.Serialize(bw);
            return stream.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {
            foreach (var e in m_cards)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, e);
            }
        }
        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            Deserialize(br, data.Length);
        }
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // Only the field number is kept and the wire-type bits are dropped. An unknown
                // field number has its value skipped by its wire type.
                var field = (byte)(tag >> 3);
                switch (field)
                {
                case 1:
                    int _val;
                    length -= Serializer.ReadVarints(br, out _val);
                    // Values are appended to whatever the list already holds, so deserializing
                    // into a used instance keeps the earlier cards in front.
                    m_cards.Add(_val);
                    break;
                default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
