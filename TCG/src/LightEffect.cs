/*
 * Drives point lights from Spine bones named lit0 to lit2 and relights a scene board while they
 * exist. Awake looks for those bones and either removes the component or registers it in a static
 * list of weak references and creates the state iterator. Update advances that iterator one step
 * per frame by calling MoveNext directly. The first step spawns utility bones, creates lights and
 * switches the board and its children to a diffuse shader, saving each child's original shader in
 * a static dictionary shared by all instances. Each later step moves the lights and copies bone
 * scale and slot colour into them. OnDestroy restores the shaders once no other live instance
 * remains.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Spine;

[RequireComponent(typeof(SkeletonAnimation))]
public class LightEffect : PostEffectMgr.PostEffect
{
	const string DiffuseShaderName = "Sprites/Diffuse";
	/// <summary>
	/// Distance the light is pulled back from the board's surface, against the board's forward
	/// direction.
	/// </summary>
	float fLitHeight = 4.0f;
    string treeShaderName = "Sprites/Default";

	/// <summary>
	/// Cached scene gameobjects
	/// </summary>
	static Dictionary<Renderer, Shader> cachedSceneOldShader = new Dictionary<Renderer, Shader>();
    /// <summary>
    /// Holds one WeakReference per instance that found lit bones; OnDestroy uses it to tell whether
    /// this is the last one.
    /// </summary>
    static ArrayList litEffects = new ArrayList();

	GameObject board;
	GameObject[] litObjs;
	Light[] lits;

	IEnumerator lightState;

    public override void Awake()
    {
        SkeletonAnimation skeAnimation = transform.GetComponent<SkeletonAnimation>();
        List<Bone> litBones = skeAnimation.Skeleton.Bones.FindAll((Bone bn) =>
                {
                    return bn.Data.Name == "lit0" || bn.Data.Name == "lit1" || bn.Data.Name == "lit2";
                }
        );

        if (litBones.Count > 0)
        {
			// The leading slash only matches a root-level object named "skeleton"; OnDestroy uses
			// a null board to skip all cleanup.
			board = GameObject.Find("/skeleton");

            // A weak reference keeps the static list from holding a destroyed component alive, and
            // dead entries are pruned in OnDestroy.
            WeakReference refer = new WeakReference(this);
            litEffects.Add(refer);

            // Calling an iterator method runs none of its body; the setup only happens on the
            // first MoveNext in Update.
            lightState = state(skeAnimation, litBones);
        }
        else
        {
            // No lit bones means nothing to drive, so the component removes itself and never
            // touches the board.
            enabled = false;
            Destroy(this);
        }
    }

	// Use this for initialization
	void Start()
    {
		// Raises the pixel light limit to at least 3, one for each lit bone, since the lights are
		// forced to per-pixel rendering.
		if (QualitySettings.pixelLightCount < 3)
            QualitySettings.pixelLightCount = 3;
	}

	IEnumerator state(SkeletonAnimation skeAnimation, List<Bone> litBones)
    {
		//add spine skeleton utility
        SkeletonUtility skeUti = skeAnimation.gameObject.AddComponent<SkeletonUtility>();
        skeUti.SpawnHierarchy(SkeletonUtilityBone.Mode.Follow, true, true, true);
        // These utility bones are indexed by the same i as litBones below, so both lists must hold
        // the bones in matching order.
        List<SkeletonUtilityBone> skeUtiBones = skeUti.utilityBones.FindAll((SkeletonUtilityBone skeUtiBoneInfo)=>
                {
                    return skeUtiBoneInfo.boneName == "lit0" || skeUtiBoneInfo.boneName == "lit1" || skeUtiBoneInfo.boneName == "lit2";
                }
        );

        Transform boneRoot = skeUti.GetBoneRoot ().FindChild ("root");
        boneRoot.localPosition = Vector3.zero;
        boneRoot.localRotation = Quaternion.identity;
        boneRoot.localScale = Vector3.zero;

        Slot grdSlot = skeAnimation.Skeleton.FindSlot("grd");

        List<Slot> litColSlots = skeAnimation.Skeleton.Slots.FindAll((Slot slotInfo)=>
                {
                    return slotInfo.Data.Name == "col" || slotInfo.Data.Name == "col1" || slotInfo.Data.Name == "col2";
                }
        );
        // Maps each colour slot's bone to that slot; when two slots share a bone, the later one
        // wins.
        Dictionary<Bone, Slot> litBoneSlotMap = new Dictionary<Bone, Slot>();
        foreach (Slot colSlot in litColSlots)
        {
            litBoneSlotMap[colSlot.Bone] = colSlot;
        }

        litObjs = new GameObject[litBones.Count];
        lits = new Light[litBones.Count];
		//create light
        for (int i=0; i<litBones.Count; ++i)
        {
            // Lights are only made for bones whose ScaleY is positive at the first step; the
            // others leave null entries, which the loop below skips.
            if (litBones[i].ScaleY > 0.0f)
            {
                litObjs[i] = new GameObject(skeAnimation.name + "_litEff");
                Light lit = litObjs[i].AddComponent<Light>();
                lit.type = LightType.Point;
                lit.renderMode = LightRenderMode.ForcePixel;
                lit.cullingMask = LayerMask.GetMask("BattleLayer");

                lits[i] = lit;
            }
        }

        Material mat = board.GetComponent<MeshRenderer>().sharedMaterial;
		// Sized for every child, but only non-Shadow children with a MeshRenderer are stored, so
		// trailing entries can stay null.
		Material[] childMats = new Material[board.transform.childCount];

        int colorProperty = Shader.PropertyToID("_Color");
        // Lerping from -1 toward white by the slot alpha gives values from -1 at alpha 0 up to 1
        // at alpha 1.
        Color colReverse = new Color(-1.0f, -1.0f, -1.0f, -1.0f);

        if(mat.shader.name != DiffuseShaderName)
        {
            mat.shader = Shader.Find(DiffuseShaderName);
            if (mat.shader == null)
                Debug.Log("### Shader Sprintes/Diffuse not found");
        }

        int nCount = 0;
        foreach (Transform boardChild in board.transform)
        {
            MeshRenderer childRender = boardChild.GetComponent<MeshRenderer>();
            if(childRender != null)
            {
                if(childRender.name == "Shadow")
                    continue;

                Material childMat = childRender.sharedMaterial;
                // Only the first sighting is recorded, so a later instance does not overwrite the
                // original with the diffuse shader.
                if(!cachedSceneOldShader.ContainsKey(childRender))
                {
                    cachedSceneOldShader[childRender] = childMat.shader;
                }
                if(childMat.shader.name != DiffuseShaderName)
                {
                    treeShaderName = childMat.shader.name;
                    childMat.shader = Shader.Find(DiffuseShaderName);
                    if (childMat.shader == null)
                        Debug.Log("### Shader Sprintes/Diffuse not found");
                    // Takes the render queue from the saved original shader so the child keeps its
                    // old draw order.
                    childMat.renderQueue = cachedSceneOldShader[childRender].renderQueue;
                }
                childMats[nCount] = childMat;
                ++nCount;
            }
        }

        EventManager.SendEvent(GameEvent.EventType.BATTLE_UPDATE_DARK, 0);

        Vector3 boardDir = board.transform.forward;
		// litBones is never reassigned, so this loop yields once per step for as long as Update
		// keeps advancing it.
		while (litBones != null)
        {
            if (grdSlot != null)
            {
                // With grd alpha 0 the board colour is white plus 5*(-1) = -4 per channel, and
                // with alpha 1 it is 6; children get 0 and 2.
                mat.SetColor(colorProperty, Color.white + 5.0f * Color.Lerp(colReverse, Color.white, grdSlot.A));
                //update tree light effect when a spine is instantiated first
                Array.ForEach(childMats, childMat=>
                {
                    if(childMat != null)
                    {    
                        childMat.SetColor(colorProperty, Color.white + Color.Lerp(colReverse, Color.white, grdSlot.A));
                    }
                });
            }
            //update light pos and light intensity
			for (int i=0; i<litBones.Count; ++i)
			{
                if (litObjs[i] == null)
                    continue;

				// Starts 20 units behind the bone along the board's forward direction and casts up
				// to 200 units ahead on BattleLayer; a hit places the light 4 units in front of
				// the surface.
				Vector3 rayOriPos = skeUtiBones[i].transform.position - 20 * boardDir;
				RaycastHit pHit;
                if (Physics.Raycast (rayOriPos, boardDir, out pHit, 200.0f, LayerMask.GetMask ("BattleLayer")))
				{
                    litObjs[i].transform.position = pHit.point - fLitHeight * boardDir;
				}
				else
				{
                    litObjs[i].transform.position = skeUtiBones[i].transform.position;
				}
				
				litObjs[i].transform.localScale = Vector3.zero;
				// The animation drives the lights through bone scale, using ScaleX as the range
				// and ScaleY as the intensity.
				lits[i].range = litBones[i].ScaleX;
				lits[i].intensity = litBones[i].ScaleY;

                Slot colSlot = null;
                // A bone with no mapped colour slot leaves colSlot null, so the light keeps its
                // current colour.
                litBoneSlotMap.TryGetValue(litBones[i], out colSlot);
                if(colSlot != null)
				    lits[i].color = new Color(colSlot.R, colSlot.G, colSlot.B, colSlot.A);
			}

			yield return null;
		}
	}

	void Update()
    {
		if (lightState != null)
		{
			// The loop never ends, so MoveNext keeps returning true and its result is ignored.
			if(!lightState.MoveNext())
			{
			}
		}
	}

    void LateUpdate()
    {
    }

    public override void OnDestroy()
	{
        // Only instances that reached the lit path have a board, so only they unregister and clean
        // up.
        if(board != null)
        {
            ArrayList removeItems = new ArrayList();
            uint nEffectCount = 0;
            // Counts every entry and then subtracts the dead ones and this instance's own, leaving
            // the number of other live instances.
            foreach (WeakReference refer in litEffects)
            {
                ++nEffectCount;
                if(!refer.IsAlive)
                {
                    removeItems.Add(refer);
                    continue;
                }
                if (refer.Target == this)
                    removeItems.Add(refer);
            }

            foreach (WeakReference reference in removeItems)
            {
                litEffects.Remove(reference);
                --nEffectCount;
            }

            // The board gets a fixed shader and a white colour rather than a saved one; only the
            // children are restored from the dictionary.
            if (nEffectCount < 1 && board.GetComponent<MeshRenderer>().sharedMaterial != null)
            {
                Material mat = board.GetComponent<MeshRenderer>().sharedMaterial;
                if (litEffects.Count == 0 && mat.shader.name != "dyshadow/ShadowCollectorD1")
                {
                    mat.shader = Shader.Find("dyshadow/ShadowCollectorD1");
                    mat.SetColor("_Color", Color.white);
                }

                foreach (Transform child in board.transform)
                {
                    MeshRenderer childRender = child.GetComponent<MeshRenderer>();
                    if (childRender != null)
                    {
                        if(childRender.name == "Shadow")
                            continue;

                        Material childMat = childRender.sharedMaterial;
                        if (cachedSceneOldShader.ContainsKey(childRender))
                        {
                            childMat.shader = cachedSceneOldShader[childRender];
                            // Removing the entry lets a future instance record the child's shader
                            // again.
                            cachedSceneOldShader.Remove(childRender);
                        }
                    }
                }
            }

            if(litObjs != null)
            {
                // Only this instance's own light objects are destroyed.
                foreach (GameObject litObj in litObjs)
                {
                    if (litObj != null)
                        Destroy(litObj);
                }
            }
        }
	}
}
