/*
 * Places a hero portrait and its face overlay using layout prefabs chosen by the hero's skin data.
 * Rebind finds a HeroSkinInfo, loads a prefab named by the skin's body area from the icon folder,
 * and copies that prefab's local transform and border onto m_GirlIcon. It then copies the
 * transform of a face-area prefab from the face folder onto m_Face. The folders come from
 * m_IconPath and m_FacePath, or from the constants when those are empty. HeroAutoHeadFace
 * separately maps the face numbers 1 to 10 to the skin's ten face icon names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TemplateAutoHeadFace : TemplateBase
{
    private const string IconPath = "Prefab/StoryBigArea/IconArea";
    private const string FacePath = "Prefab/StoryBigArea/FaceArea";

    public UITexture m_GirlIcon;
    public UITexture m_Face;
    public HeadIconType Headtype;

    public string m_IconPath;
    public string m_FacePath;

    public TemplateAutoHeadFace()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public void Rebind(int nHeroID, bool isSkinId = false)
    {
        // The head needs a texture already on m_GirlIcon. The face step sits inside the head
        // branch, so without that texture Rebind changes nothing at all.
        bool needHead = m_GirlIcon != null && m_GirlIcon.mainTexture != null;
        bool needFace = m_Face != null;

        if (needHead)
        {
            HeroSkinInfo info = null;
            // With isSkinId the number is a key into the static skin table; otherwise it is a hero
            // id resolved to that hero's current skin.
            if (isSkinId)
            {
                StaticData.ms_heroDic.TryGetValue(nHeroID, out info);
            }
            else
            {
                info = Globals.Instance.m_favorInfo.GetCurHeroSkinInfo(nHeroID);
            }

            // A missing skin logs and returns before any transform is touched.
            if (info == null)
            {
                LogMgr.wf("Rebind failed, heroInfo has not found, heroID = " + nHeroID);
                return;
            }

            GameObject pHead = null;
            if (Headtype == HeadIconType.Head)
            {
                // Path is the icon folder plus "/" plus strBody_Area, so an empty m_IconPath falls
                // back to the constant folder.
                pHead = Singleton<GameDataManager>.Instance.LoadObject<GameObject>((string.IsNullOrEmpty(m_IconPath) ? IconPath : m_IconPath) + "/" + info.strBody_Area);
            }
            else if (Headtype == HeadIconType.FullBody)
            {
                pHead = Singleton<GameDataManager>.Instance.LoadObject<GameObject>((string.IsNullOrEmpty(m_IconPath) ? IconPath : m_IconPath) + "/" + info.strBody_Area);
            }

            UAssert.Assert(pHead != null, "头像配置不存在。");

            // Only placement and border come from the prefab; m_GirlIcon keeps its own texture.
            UITexture texIcon = pHead.GetComponent<UITexture>();
            m_GirlIcon.transform.localPosition = pHead.transform.localPosition;
            m_GirlIcon.transform.localRotation = pHead.transform.localRotation;
            m_GirlIcon.transform.localScale = pHead.transform.localScale;
            m_GirlIcon.border = texIcon.border;


            if (needFace)
            {
                GameObject pFace = null;
                pFace = Singleton<GameDataManager>.Instance.LoadObject<GameObject>((string.IsNullOrEmpty(m_FacePath) ? FacePath : m_FacePath) + "/" + info.strFace_Area); 
                if (needFace)
                {
                    m_Face.transform.localPosition = pFace.transform.localPosition;
                    m_Face.transform.localRotation = pFace.transform.localRotation;
                    m_Face.transform.localScale = pFace.transform.localScale;
                }
            }
        }
    }

    public enum HeadIconType
    {
        Head,
        FullBody,
    }

    public class HeroAutoHeadFace
    {
        public List<string> faceId2Name = new List<string>();

        public HeroAutoHeadFace(HeroSkinInfo info)
        {
            faceId2Name.Add(info.strFaceIcon1);
            faceId2Name.Add(info.strFaceIcon2);
            faceId2Name.Add(info.strFaceIcon3);
            faceId2Name.Add(info.strFaceIcon4);
            faceId2Name.Add(info.strFaceIcon5);
            faceId2Name.Add(info.strFaceIcon6);
            faceId2Name.Add(info.strFaceIcon7);
            faceId2Name.Add(info.strFaceIcon8);
            faceId2Name.Add(info.strFaceIcon9);
            faceId2Name.Add(info.strFaceIcon10);
        }
        /// <summary>
        /// One-based lookup over the ten entries added in the constructor: id 1 gives strFaceIcon1,
        /// id 10 gives strFaceIcon10, and 0 or 11 give an empty string.
        /// </summary>
        public string GetFaceName(int id)
        {
            if (id < 1 || id > faceId2Name.Count)
            {
                return string.Empty;
            }
            return faceId2Name[id - 1];
        }
    }
}
