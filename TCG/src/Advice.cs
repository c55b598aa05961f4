/*
 * Loads the scene at build index 1 when EntryGame is called.
 */
using UnityEngine;

public class Advice : MonoBehaviour
{
    /// <summary>
    /// 进入游戏
    /// </summary>
    public void EntryGame()
    {
        Application.LoadLevel(1);
    }
}
