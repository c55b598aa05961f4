/*
 * Drives screen post effects from Spine skeleton animations. TryAttachPostEff matches a flag value
 * against the handler table, and the Radial handler adds a MotionAndRadialBlur to the cached
 * camera and registers it. LateUpdate then advances each registered effect's coroutine through
 * Sync once per frame. Effects, skeletons and the camera are held through weak references, so
 * these static collections do not keep them reachable. Removal works either by the effect's
 * reference or by the skeleton, and both paths keep PostEffects and Ske2PostEffectMap in step.
 * SkeletonMask separately feeds a moving clip rectangle into its renderer's shared materials.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PostEffectMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awoken manager.
    /// </summary>
    public static PostEffectMgr Instance;

    /// <summary>
    /// Weakly cached main camera, refreshed in Awake and after each level load; the Radial handler
    /// and the blur coroutine both read it.
    /// </summary>
    public static System.WeakReference PostCamera;
    /// <summary>
    /// Every registered effect component; LateUpdate calls Sync on the live ones and drops the
    /// collected ones.
    /// </summary>
    public static List<System.WeakReference> PostEffects = new List<System.WeakReference>();
    /// <summary>
    /// Maps a skeleton's weak reference to its effect's weak reference, so an effect can be found
    /// and removed given only the skeleton.
    /// </summary>
    public static Dictionary<System.WeakReference, System.WeakReference> Ske2PostEffectMap = new Dictionary<System.WeakReference, System.WeakReference>();

    #region static data

    /// <summary>
    /// Values are bit flags, tested with a bitwise AND against the keys of effType2ProcessR, so one
    /// value can select several handlers.
    /// </summary>
    public enum PostEffectType
    {
        None = 0x0,
        Error = 0x1,
        Radial = 0x2,
    }

    public interface IPostEffect
    {
        void Init();

        void Sync();
    }

    public class PostEffect : MonoBehaviour, IPostEffect
    {
        public System.WeakReference targetSke;
        /// <summary>
        /// Coroutine factory that Init runs against the target skeleton; targetSke and mstate must
        /// both be set before Init is called.
        /// </summary>
        public St mstate;

        IEnumerator mainState;

        public delegate System.Collections.IEnumerator St(SkeletonAnimation ske, PostEffect pe);

        public virtual void Awake()
        {
        }

        /// <summary>
        /// If the target is missing or already collected, mainState stays null and every later Sync
        /// does nothing.
        /// </summary>
        public virtual void Init()
        {
            if (targetSke != null && targetSke.IsAlive)
            {
                mainState = mstate(targetSke.Target as SkeletonAnimation, this);
            }
        }

        public void Sync()
        {
            if (mainState != null)
            {
                // When the coroutine finishes, the component destroys itself; OnDestroy then
                // clears mainState, so further Sync calls from LateUpdate are no-ops.
                if (!mainState.MoveNext())
                {
                    Destroy(this);
                }

                // Once the skeleton has been collected, the coroutine stops advancing, but the
                // component stays on the camera.
                if (!targetSke.IsAlive)
                {
                    mainState = null;
                }
            }
        }

        public virtual void OnDestroy()
        {
            mainState = null;
        }
    }


    /// <summary>
    /// Effect Type to Effect Process
    /// for PostEffect
    /// </summary>
    public static readonly Dictionary<int, System.Action<SkeletonAnimation, bool>> effType2ProcessR =
        new Dictionary<int, System.Action<SkeletonAnimation, bool>>()
        {
            {(int)PostEffectMgr.PostEffectType.Error, (ske, remove) =>
            {
            }
            },
            {(int)PostEffectMgr.PostEffectType.Radial, (ske, remove) =>
            {
                var mainCam = PostCamera.Target as Camera;
                if (PostCamera.IsAlive)
                {
                    if (remove)
                    {
                        // ske is not a WeakReference, so this resolves to the SkeletonRenderer
                        // overload, which looks the effect up through Ske2PostEffectMap.
                        PostEffectMgr.RemoveEffect(ske);
                        return;
                    }

                    // Each attach call adds a fresh blur component to the camera object.
                    var mab = mainCam.gameObject.AddComponent<MotionAndRadialBlur>();
                    mab.shader = Shader.Find("Hidden/RadialBlur");
                    mab.blurType = MotionAndRadialBlur.BlurType.Radial;
                    // mstate and targetSke are assigned before Init because Init uses both to
                    // build the coroutine.
                    mab.mstate = syncMotionAndRadial;

                    System.WeakReference myske = new System.WeakReference(ske), mypf = new System.WeakReference(mab);
                    mab.targetSke = myske;
                    mab.Init();

                    // Registration makes LateUpdate drive this effect and lets RemoveEffect find
                    // it by skeleton.
                    PostEffects.Add(mypf);
                    Ske2PostEffectMap[myske] = mypf;
                }
            }
            },
            {4, (ske, remove) =>
            {
            }
            },
            {8, (ske, remove) =>
            {
            }
            },
            {16, (ske, remove) =>
            {
            }
            },
            {32, (ske, remove) =>
            {
            }
            },
            {64, (ske, remove) =>
            {
            }
            },
            {128, (ske, remove) =>
            {
            }
            }
        };

    public static readonly Dictionary<int, System.Action<SkeletonAnimation>> effType2ProcessG =
        new Dictionary<int, System.Action<SkeletonAnimation>>()
        {
            {(int)PostEffectMgr.PostEffectType.Error, ske =>
            {
            }
            },
            {(int)PostEffectMgr.PostEffectType.Radial, ske =>
            {
            }
            },
            {4, ske =>
            {
            }
            },
            {8, ske =>
            {
            }
            },
            {16, ske =>
            {
            }
            },
            {32, ske =>
            {
            }
            },
            {64, ske =>
            {
            }
            },
            {128, ske =>
            {
            }
            }
        };

    public static readonly Dictionary<int, System.Action<SkeletonAnimation>> effType2ProcessB =
        new Dictionary<int, System.Action<SkeletonAnimation>>()
        {
            {(int)PostEffectMgr.PostEffectType.Error, ske =>
            {
            }
            },
            {(int)PostEffectMgr.PostEffectType.Radial, ske =>
            {
            }
            },
            {4, ske =>
            {
            }
            },
            {8, ske =>
            {
            }
            },
            {16, ske =>
            {
            }
            },
            {32, ske =>
            {
            }
            },
            {64, ske =>
            {
            }
            },
            {128, ske =>
            {
            }
            }
        };

    public static readonly Dictionary<int, System.Action<SkeletonAnimation>> effType2ProcessA =
        new Dictionary<int, System.Action<SkeletonAnimation>>()
        {
            {(int)PostEffectMgr.PostEffectType.Error, ske =>
            {
            }
            },
            {(int)PostEffectMgr.PostEffectType.Radial, ske =>
            {
            }
            },
            {4, ske =>
            {
            }
            },
            {8, ske =>
            {
            }
            },
            {16, ske =>
            {
            }
            },
            {32, ske =>
            {
            }
            },
            {64, ske =>
            {
            }
            },
            {128, ske =>
            {
            }
            }
        };
    #endregion

    #region methods

    public static void RemoveEffect(System.WeakReference postEffect)
    {
        PostEffects.Remove(postEffect);

        // The loop breaks right after removing an entry, because continuing to enumerate a
        // modified Dictionary throws; only the first matching entry is removed.
        foreach (var kv in Ske2PostEffectMap)
        {
            if (kv.Value == postEffect)
            {
                Ske2PostEffectMap.Remove(kv.Key);
                break;
            }
        }

        // Destroy is called only while the weak target is still reachable.
        if (postEffect.IsAlive)
        {
            Destroy(postEffect.Target as Object);
        }
    }

    public static void RemoveEffect(SkeletonRenderer effectHandle)
    {
        System.WeakReference matchEff = null;
        foreach (var kv in Ske2PostEffectMap)
        {
            // Skeleton keys are compared by reference against the given renderer, skipping
            // collected ones.
            if (kv.Key.IsAlive && kv.Key.Target == effectHandle)
            {
                Ske2PostEffectMap.Remove(kv.Key);
                matchEff = kv.Value;
                break;
            }
        }

        if (matchEff != null)
        {
            PostEffects.Remove(matchEff);
            Destroy(matchEff.Target as Object);
        }
    }

    /// <summary>
    /// 尝试附加后置效果
    /// </summary>
    /// <param name="skeAnimation">Ske animation.</param>
    public static bool TryAttachPostEff(SkeletonAnimation skeAnimation, PostEffectType effectType = PostEffectType.None, bool remove = false)
    {
        bool attached = false;
        // For example, Radial (2) ANDed with key 2 gives 2, so only the Radial handler runs and
        // true is returned. None (0) matches no key and returns false. The result is also true
        // when the handler only removes an effect.
        foreach (var effType in effType2ProcessR)
        {
            if (((int)effectType & effType.Key) > 0)
            {
                effType.Value(skeAnimation, remove);
                attached = true;
            }
        }

        return attached;
    }

    private static IEnumerator syncMotionAndRadial(SkeletonAnimation ske, PostEffectMgr.PostEffect pe)
    {

        var motionAndRadialEff = pe as MotionAndRadialBlur;
        // The effect is steered by a bone named "rad": its ScaleY sets the blur strength and its
        // ScaleX sets the blur radius.
        var radialBone = ske.Skeleton.FindBone("rad");
        var mainCam = PostCamera.Target as Camera;

        var skeUtil = ske.GetComponent<SkeletonUtility>();
        // 创建 SkeletonUtility 脚本组件
        if (skeUtil == null)
        {
            skeUtil = ske.gameObject.AddComponent<SkeletonUtility>();
            // Follow-mode utility bones are GameObjects that track skeleton bones, which gives the
            // rad bone a world transform position to project.
            var skeleton = skeUtil.SpawnHierarchy(SkeletonUtilityBone.Mode.Follow, true, true, true);
            // 创建 SkeletonUtilityBone 组件
            skeleton.transform.parent = ske.transform;
        }

        var radBoneUtil = skeUtil.utilityBones.Find(skeUtilBone => skeUtilBone.bone == radialBone);
        skeUtil = null;

        // Ending here makes MoveNext return false, so Sync destroys the blur component.
        if (radialBone == null || radBoneUtil == null)
        {
            Debug.Log("### RadialBlur Effect Bone not found !");
            yield break;
        }

        // Unity's overloaded null check turns true once the camera is destroyed, which ends the
        // coroutine.
        while (mainCam != null)
        {
            if (radBoneUtil != null)
            {
                var worldPos = radBoneUtil.transform.position;
                // For example, a ScaleY of 1.5 gives an Intensity of 0.5 and enables the blur,
                // while a ScaleY of 0.8 disables it. A ScaleX of 2 gives a BlurRadius of
                // (2,2,2,2), and SunPos is the bone's viewport position.
                if (radialBone.ScaleY - 1 >= 0)
                {
                    if (!motionAndRadialEff.enabled)
                        motionAndRadialEff.enabled = true;
                    motionAndRadialEff.Intensity = radialBone.ScaleY - 1;
                    motionAndRadialEff.SunPos = mainCam.WorldToViewportPoint(worldPos);
                    motionAndRadialEff.BlurRadius = Vector4.one * radialBone.ScaleX;
                }
                else
                {
                    motionAndRadialEff.enabled = false;
                }
            }
            else
            {
                Destroy(pe);
            }

            // One step per frame, advanced by Sync from LateUpdate.
            yield return null;
        }
    }

    #endregion

    #region life
    void Awake()
    {
        Instance = this;
        PostCamera = new System.WeakReference(Camera.main);
    }

    /// <summary>
    /// A level load can replace the main camera, so the weak reference is rebuilt.
    /// </summary>
    void OnLevelWasLoaded()
    {
        PostCamera = new System.WeakReference(Camera.main);
    }

    void OnDestroy()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // The loop runs backwards so that RemoveEffect, which deletes from PostEffects, does not
        // shift entries that have not been visited yet.
        for (var i = PostEffects.Count - 1; i >= 0; i--)
        {
            var pf = PostEffects[i];
            if (pf.IsAlive)
            {
                var ipf = pf.Target as IPostEffect;
                ipf.Sync();
            }
            else
            {
                RemoveEffect(pf);
            }
        }
    }

    #endregion
}

/// <summary>
/// 不规则遮罩裁剪的着色器(万能遮罩)
/// </summary>
[ExecuteInEditMode]
public class SkeletonMask : MonoBehaviour
{
    public Transform skinMask;

    public Vector4 originClipRange0; //遮罩坐标范围, xy是起点, zw是缩放
    private Vector4 ClipRange0;
    public Vector4 ClipArg0;
    private Vector3 originLocalPos; //遮罩物体的最初始位置

    private Renderer SkeRender;

    void Awake()
    {
        // Runs in edit mode too, so skinMask must be assigned before this component wakes.
        SkeRender = renderer;
        // The copy keeps z and w as scales; Update rewrites only x and y.
        ClipRange0 = originClipRange0;
        originLocalPos = skinMask.localPosition;
    }

    void Update()
    {
        if (Application.isPlaying)
        { //运行时候
          //计算偏移量
            var offset = skinMask.localPosition - originLocalPos;//当前遮罩物体坐标与初始坐标差
            // For example, with an originClipRange0 of (0,0,2,2) and the mask moved by (0.5,0,0),
            // offset.x becomes 1 and ClipRange0.x becomes -1.
            offset.x *= originClipRange0.z;
            offset.y *= originClipRange0.w; //结果比例化 等于我们手动填的xy偏移量比重

            //实时计算遮罩坐标
            ClipRange0.x = originClipRange0.x - offset.x;
            ClipRange0.y = originClipRange0.y - offset.y;

            //赋值材质属性
            for (int i = 0; i < SkeRender.sharedMaterials.Length; ++i)
            {
                // Shared materials are written, so every renderer using the same materials
                // receives these clip values.
                Material mat = SkeRender.sharedMaterials[i];
                mat.SetVector("_ClipRange0", ClipRange0);
                mat.SetVector("_ClipArgs0", ClipArg0);
            }
        }
        else
        { //编辑状态 这里只是为了更新编辑时 材质面板属性
            for (int i = 0; i < SkeRender.sharedMaterials.Length; ++i)
            {
                Material mat = SkeRender.sharedMaterials[i];
                mat.SetVector("_ClipRange0", originClipRange0);
                mat.SetVector("_ClipArgs0", ClipArg0);
            }
        }
    }
}
