/*
 * Holds the DrawReward list of a reward reply and converts it to and from protobuf-style wire
 * bytes. Each reward is written as tag 0x0a (field 1, length-delimited), its byte length, then its
 * own encoding. __Size sums and caches these lengths. Serialize writes the rewards in list order,
 * using each reward's __Size as the prefix that Deserialize later reads back to bound that reward.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace teltaRix
{
    /// <summary>
    /// Server-to-client reward list of a card draw (also of the chest, chapter and season rewards that
    /// Packet parses with this type): each reward a length-prefixed DrawReward under field 1.
    /// </summary>
    public class S2C_DrawCardInfo : IProto
    {
        /// <summary>
        /// Cached total length. 0 means uncomputed, and the rewards setter and rewards_Add reset
        /// it.
        /// </summary>
        private int __size;


        private List<DrawReward> m_rewards = new List<DrawReward>();
        /// <summary>
        /// The getter returns a copy, so edits to it neither change the message nor clear the
        /// cache.
        /// </summary>
        public List<DrawReward> rewards { get { return m_rewards.ToList(); } set { m_rewards = value; __size = 0; } }
        public void rewards_Add(DrawReward _val) { m_rewards.Add(_val); __size = 0; }


        public S2C_DrawCardInfo()
        {
        }

        public S2C_DrawCardInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // Example: two rewards of 4 bytes each add 1 + 1 + 4 twice, giving 12.
                    foreach (var v in m_rewards)
                    {
                        __size += Serializer.GetSize_Varints(0x0a);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            this.Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            foreach (var v in m_rewards)
            {
                Serializer.WriteVarints(bw, 0x0a);
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
        }

        public void Deserialize(byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, (int)data.Length);
        }

        public void Deserialize(BinaryReader br, int length)
        {
            // Loops until the caller's byte budget is spent. For the array overload, that budget
            // is the whole array. Each reward is charged its prefix plus its declared length.
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                var id = (byte)(tag >> 3);
                switch (id)
                {
                    case 0x01:
                        {
                            int len;
                            length -= Serializer.ReadVarints(br, out len);
                            var item = new DrawReward();
                            item.Deserialize(br, len);
                            length -= len;
                            m_rewards.Add(item);
                        }
                        break;
                    default: length -= Serializer.SkipField(br, tag); break;
                }
            }
        }
    }
}
