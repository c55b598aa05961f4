// Stand-in for the Spine runtime: the skeleton with its bones and slots (empty when no skeleton data is shipped) and its play time.
using System.Collections.Generic;

namespace Spine
{
    public class BoneData
    {
        public BoneData(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class Bone
    {
        public Bone(BoneData data)
        {
            Data = data;
        }

        public BoneData Data { get; private set; }
        public float ScaleX = 1f;
        public float ScaleY = 1f;
    }

    public class SlotData
    {
        public SlotData(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class Slot
    {
        public Slot(SlotData data, Bone bone)
        {
            Data = data;
            Bone = bone;
        }

        public SlotData Data { get; private set; }
        public Bone Bone { get; private set; }
        public float R = 1f, G = 1f, B = 1f, A = 1f;
    }

    public class Skeleton
    {
        public readonly List<Bone> Bones = new List<Bone>();
        public readonly List<Slot> Slots = new List<Slot>();
        public float R = 1f, G = 1f, B = 1f, A = 1f;

        /// <summary>Seconds the skeleton has been updated for.</summary>
        public float Time;

        public void Update(float delta)
        {
            Time += delta;
        }

        /// <summary>
        /// A null name here gives a bone or slot whose name is null, or null; the Spine runtime
        /// throws instead.
        /// </summary>
        public Bone FindBone(string boneName)
        {
            return Bones.Find(b => b.Data.Name == boneName);
        }

        public Slot FindSlot(string slotName)
        {
            return Slots.Find(s => s.Data.Name == slotName);
        }
    }
}
