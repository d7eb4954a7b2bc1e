/*
 * UI tray item whose transform, GameObject and Image CardUI drives; HideCard and ShowCard toggle
 * only the Image.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 迷你版卡片，仅用作 UI界面展示
/// </summary>
public class MiniCard : MonoBehaviour
{
    //位置转换
    public Transform M_Transfrom;
    public GameObject M_gameobjct;
    public Image MyImage;
    public void HideCard ()
    {
        MyImage.enabled = false;
    }
    public void ShowCard ()
    {
        MyImage.enabled = true;
    }
}
