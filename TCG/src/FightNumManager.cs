/*
 * Spawns floating damage and healing numbers over world positions and removes them once their
 * animation ends. AddFightNum maps a world point into UI space, instantiates the number prefab
 * under HurtNumPanel, sets the sign, background and digit sprites, and queues a FightNumData.
 * Update walks that queue and, for each finished entry, runs its callback and destroys its object.
 * The static myUICamera is shared state that AddFightNum must set before WorldToUI reads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightNumManager
{

    private FightNumManager()
    {

    }

    /// <summary>
    /// Created lazily on first access and shared after that; the constructor is private, so this is
    /// the only way to get an instance.
    /// </summary>
    public static FightNumManager Inatance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new FightNumManager();
            }

            return sInstance;
        }
    }

    private const string HURT_PREFAB = "Prefab/Effect/Common/HurtNumEff";
    private const string ATLAS_NAME = "HurtAtlas";
    public enum NUM_TYPE
    {
        NUM_TYPE_NONE = 0,
        NUM_TYPE_DAMAGE,
        NUM_TYPE_CURE,

    }

    /// <summary>
    /// Offsets are added to obj's world position before forwarding, e.g. a unit at (2,0,5) with
    /// offsety 1.5 yields (2,1.5,5). A null obj returns without spawning anything or running the
    /// callback.
    /// </summary>
    public void AddFightNum(int nNum, NUM_TYPE numType, GameObject obj, float depth = 1, float offsety = 0, float offsetx = 0, float offserz = 0, System.Action callBack = null)
    {
        if (obj == null)
        {
            return;
        }

        Vector3 vecPosition = new Vector3(obj.transform.position.x + offsetx, obj.transform.position.y + offsety, obj.transform.position.z + offserz);
        AddFightNum(nNum, numType, vecPosition, depth, callBack);
    }

    public static Camera myUICamera;

    public void AddFightNum(int nNum, NUM_TYPE numType, Vector3 vecPosition, float depth = 1, System.Action callBack = null)
    {
        // The depth argument is applied to the UI camera, and the camera is stored in myUICamera
        // before WorldToUI runs, because WorldToUI reads that field.
        Camera ui3DCamera = GameObject.Find("FightNumUILayer/Camera").GetComponent<Camera>();
        ui3DCamera.depth = depth;
        myUICamera = ui3DCamera;
        Vector3 vecHurtPosition = WorldToUI(vecPosition);
        GameObject numObj = UnityEngine.Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(HURT_PREFAB)) as GameObject;
        if (numObj == null)
        {
            return;
        }

        numObj.transform.parent = GameObject.Find("FightNumUILayer/HurtNumPanel").transform;
        numObj.transform.position = vecHurtPosition;
        numObj.transform.localScale = new Vector3(1f, 1f, 1f);
        numObj.transform.name = "HurtNumEff";
        Animation animation = numObj.GetComponent<Animation>();

        UISprite bgSpr = MGUtility.GetCompt<UISprite>(numObj, "NumBg");
        bgSpr.transform.localScale = new Vector3(1f, 1f, 1f);

        GameObject numObjParent = MGUtility.GetObj(numObj, "NumParent");

        UISprite symbolSpr = MGUtility.GetCompt<UISprite>(numObjParent, "Symbol");
        // Symbol and NumBg sprites are swapped per type, and the animation is started only for
        // damage and cure; other types keep the prefab's sprites.
        switch (numType)
        {
            case NUM_TYPE.NUM_TYPE_DAMAGE:
                MGUtility.ChangeAtlas(symbolSpr, ATLAS_NAME, "0sign");
                MGUtility.ChangeAtlas(bgSpr, ATLAS_NAME, "Shoushangtk");
                animation.Play();
                break;
            case NUM_TYPE.NUM_TYPE_CURE:
                MGUtility.ChangeAtlas(symbolSpr, ATLAS_NAME, "1sign");
                MGUtility.ChangeAtlas(bgSpr, ATLAS_NAME, "zhiliao");
                animation.Play();
                break;
            default:
                break;
        }

        if (numObj == null)
        {
            if (callBack != null)
            {
                callBack();
            }

            return;
        }

        UISprite FirstNum = MGUtility.GetCompt<UISprite>(numObjParent, "FNum");
        UISprite SecondNum = MGUtility.GetCompt<UISprite>(numObjParent, "SNum");
        UISprite ThirdNum = MGUtility.GetCompt<UISprite>(numObjParent, "TNum");
        SetHurtNum(numObjParent, nNum, numType, FirstNum, SecondNum, ThirdNum);

        // Queued so that Update can run callBack and destroy numObj once the animation stops.
        FightNumData numData = new FightNumData();
        numData.SetData(nNum, numType, numObj, animation, vecPosition, callBack);
        m_listFightNumData.Add(numData);
    }

    /// <summary>
    /// Projects through the main camera to screen pixels and back out through the UI camera, which
    /// uses the screen point's z as depth; z is then zeroed to put the result on the UI plane.
    /// </summary>
    public static Vector3 WorldToUI(Vector3 vec)
    {
        Vector3 v = Camera.main.WorldToScreenPoint(vec);
        Vector3 vUI = myUICamera.ScreenToWorldPoint(v);
        vUI.z = 0;
        return vUI;
    }


    /// <summary>
    /// Splits nNum into hundreds i, tens m and units n, using Abs so negatives show their
    /// magnitude. 157 gives 1,5,7 and shows all three digits; 42 gives 0,4,2, hides the third
    /// sprite and shifts the parent 10 right; 7 or 0 shows one digit, shifted 20. Each sprite name
    /// is the type prefix (0 damage, 1 cure) followed by the digit, e.g. 05.
    /// </summary>
    void SetHurtNum(GameObject obj, int nNum, NUM_TYPE numType, UISprite Fspr, UISprite SSpr, UISprite TSpr)
    {
        int n = 0, m = 0, i = 0;
        i = Mathf.Abs(nNum / 100);
        m = Mathf.Abs((nNum / 10) % 10);
        n = Mathf.Abs(nNum % 10);

        int nWidth = 10;
        if (i > 0)
        {
            obj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            Fspr.enabled = true;
            SSpr.enabled = true;
            TSpr.enabled = true;
            switch (numType)
            {
                case NUM_TYPE.NUM_TYPE_DAMAGE:
                    MGUtility.ChangeAtlas(Fspr, ATLAS_NAME, "0" + i.ToString());
                    MGUtility.ChangeAtlas(SSpr, ATLAS_NAME, "0" + m.ToString());
                    MGUtility.ChangeAtlas(TSpr, ATLAS_NAME, "0" + n.ToString());
                    break;
                case NUM_TYPE.NUM_TYPE_CURE:
                    MGUtility.ChangeAtlas(Fspr, ATLAS_NAME, "1" + i.ToString());
                    MGUtility.ChangeAtlas(SSpr, ATLAS_NAME, "1" + m.ToString());
                    MGUtility.ChangeAtlas(TSpr, ATLAS_NAME, "1" + n.ToString());
                    break;
                default:
                    break;
            }

        }
        else
        if (i == 0 && m > 0)
        {
            obj.transform.localPosition = new Vector3(nWidth * 1, 0.0f, 0.0f);
            Fspr.enabled = true;
            SSpr.enabled = true;
            TSpr.enabled = false;
            switch (numType)
            {
                case NUM_TYPE.NUM_TYPE_DAMAGE:
                    MGUtility.ChangeAtlas(Fspr, ATLAS_NAME, "0" + m.ToString());
                    MGUtility.ChangeAtlas(SSpr, ATLAS_NAME, "0" + n.ToString());
                    break;
                case NUM_TYPE.NUM_TYPE_CURE:
                    MGUtility.ChangeAtlas(Fspr, ATLAS_NAME, "1" + m.ToString());
                    MGUtility.ChangeAtlas(SSpr, ATLAS_NAME, "1" + n.ToString());
                    break;
                default:
                    break;
            }
        }
        else
        {
            obj.transform.localPosition = new Vector3(nWidth * 2, 0.0f, 0.0f);
            Fspr.enabled = true;
            SSpr.enabled = false;
            TSpr.enabled = false;
            switch (numType)
            {
                case NUM_TYPE.NUM_TYPE_DAMAGE:
                    MGUtility.ChangeAtlas(Fspr, ATLAS_NAME, "0" + n.ToString());
                    break;
                case NUM_TYPE.NUM_TYPE_CURE:
                    MGUtility.ChangeAtlas(Fspr, ATLAS_NAME, "1" + n.ToString());
                    break;
                default:
                    break;
            }
        }       
    }

    void SetNumData(GameObject objParent,  int nNum ,NUM_TYPE numType)
    {
        if (objParent == null)
        {
            return;
        }  
        string strNumber = nNum.ToString();
        char[] carr = strNumber.ToCharArray();
        int[] iarr = new int[carr.Length];
        for (int i = 0; i < carr.Length; i++)
        {
            iarr[i] = System.Convert.ToInt32(carr[i]);
        }
    }

    /// <summary>
    /// Not a MonoBehaviour, so this runs only when a caller invokes it; each call releases every
    /// non-null entry whose animation has stopped.
    /// </summary>
    public void Update()
    {
        if (m_listFightNumData == null || m_listFightNumData.Count == 0)
        {
            return;
        }

        // Iterating backwards means removing an entry does not shift the ones still to be visited.
        for (int i = m_listFightNumData.Count - 1; i >= 0; i--)
        {
            FightNumData numData = m_listFightNumData[i];
            if (numData == null)
            {
                continue;
            }

            // Entries still playing wait for a later Update, while entries with no Animation are
            // released on the first pass.
            if (numData.m_animation != null && numData.m_animation.isPlaying)
            {
                continue;
            }

            // The entry leaves the list first, then the callback runs while the object still
            // exists, and Destroy comes last.
            m_listFightNumData.Remove(numData);
            numData.OnCallBack();
            numData.Destroy();
            numData = null;
        }
    }

    private static FightNumManager sInstance;

    private List<FightNumData> m_listFightNumData = new List<FightNumData>();
}
