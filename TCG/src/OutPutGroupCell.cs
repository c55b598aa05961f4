/*
 * Exports one PNG per card. For each CardInfo whose nFree or nMake is nonzero, it sets a template
 * cell under the camera to that card's atlas icon and alignment texture. After several frames it
 * renders the camera into a 320x80 render texture and writes the image to a fixed folder, named by
 * card ID. Awake loads the static data before Start launches the coroutine that does this.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// 合体当前使用的 CardInfo 截图替换 
/// </summary>
public class OutPutGroupCell : MonoBehaviour
{
    void Awake()
    {
        // Card data must be loaded before OutPut reads the card list.
        StaticData.Initialize();
    }

	void Start ()
    {
        StartCoroutine(OutPut());
	}

    IEnumerator OutPut()
    {
        Camera cam = GameObject.Find("Camera").GetComponent<Camera>();
        if (cam == null)
            yield break;

        GameObject objCell = MGUtility.GetObj(cam.gameObject, "TemplateCardInGroupCell");
        if (objCell == null)
            yield break;

       
        List<CardInfo> listCardInfo = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);

        for (int i = 0; i < listCardInfo.Count; ++i)
        {
            CardInfo info = listCardInfo[i];
            // Cards with both nFree and nMake at zero get no image.
            if (info.nFree == 0 && info.nMake == 0)
            {
                continue;
            }
            
            SetShareContent(objCell, listCardInfo[i]);
            // Five frames pass after the cell changes, and five more after each capture, before
            // the next step runs.
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;

            MakeCameraImg(cam, listCardInfo[i].nID.ToString(), 320, 80);
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;
        }

        yield return null;
    }

    public void SetShareContent(GameObject objCell, CardInfo cardInfo)
    {
        UISprite sprIcon = MGUtility.GetCompt<UISprite>(objCell, "CardIcon");
        MGUtility.ChangeAtlas(sprIcon, "ArrayCardAtlas" + cardInfo.strAtlasName, cardInfo.nSpriteName.ToString(), false);

        UITexture txrbg = MGUtility.GetCompt<UITexture>(objCell, "CardAlignment");
        txrbg.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/Alignment/Alignment_" + cardInfo.nAlignment);
    }


    public void MakeCameraImg(Camera cam, string filename, int width = 320, int height = 80)
    {

        // Depth is raised for the manual render and set back to -1 once the pixels are read.
        cam.depth = 0;
        Rect rectTexCap = new Rect(0,0,1,1);
        RenderTexture rtTexCap = new RenderTexture(width, height, 2);
        cam.pixelRect = new Rect(0, 0, Screen.width, Screen.height);
        cam.targetTexture = rtTexCap;

        Texture2D tex = new Texture2D((int)(width * rectTexCap.width), (int)(height * rectTexCap.height), TextureFormat.RGB24, false);
        cam.Render();
        // ReadPixels copies from the active render texture; afterwards the active texture is
        // cleared and the temporary target destroyed.
        RenderTexture.active = rtTexCap;
        tex.ReadPixels(new Rect(width * rectTexCap.x, width * rectTexCap.y, width * rectTexCap.width, height * rectTexCap.height), 0, 0);
        cam.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(rtTexCap);
        byte[] content = tex.EncodeToPNG();
        cam.depth = -1;

        // OpenOrCreate writes from the start of any existing file that has the same card ID.
        FileStream fs = File.Open("D:\\temp\\" + filename + ".png", FileMode.OpenOrCreate);
        BinaryWriter bw = new BinaryWriter(fs);
        bw.Write(content);
        fs.Close();

        Debug.Log("Out Put Card ID = " + filename + " in Path : D:\\temp\\");
    }
}
