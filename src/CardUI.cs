/*
 * Keeps a tray of up to seven MiniCard items. AddCard reserves a hidden slot and EndCardPos
 * locates it. Once the board card arrives, the caller shows the mini card and calls CheckOk, which
 * removes three active cards that share a name. UI_MoveOut and Ctrl_Z send the newest cards back
 * to the board through spawnmap.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI 管理器
/// </summary>
public class CardUI: MonoBehaviour
{
    /// <summary>
    /// 已经装载的卡片（用于管理）
    /// </summary>
    List<MiniCard> cards = new List<MiniCard> ();
    /// <summary>
    /// UI 卡片的骨架，拿来实例化用的
    /// </summary>
    public MiniCard Card;
    /// <summary>
    /// UI卡片的矩形和位置变换
    /// </summary>
    public RectTransform m_rect_transfrom;
    /// <summary>
    /// UI 卡片的位置变换
    /// </summary>
    public Transform m_transfrom;
    /// <summary>
    /// UI 卡片的装载器
    /// </summary>
    [SerializeField] private HorizontalLayoutGroup group;
    /// <summary>
    /// 用来统计消除上限数用的工具
    /// </summary>
    Dictionary<string,int> GetAmount = new Dictionary<string, int> ();
    public bool AddCard (string name, Sprite sprite, ref MiniCard aim)
    {
        // A full tray of seven ends the game and returns false, leaving aim unchanged so the
        // caller keeps its board card.
        if (cards.Count >= 7)
        {
            GameOver();
            return false;
        }
        cards.Add (Instantiate (Card.M_gameobjct, m_transfrom).GetComponent<MiniCard> ());
        // Stays hidden until the board card's move tween finishes; CheckOk ignores inactive cards,
        // so the new card cannot be matched early.
        cards[cards.Count - 1].M_gameobjct.SetActive (false);
        cards[cards.Count - 1].M_gameobjct.name = cards[cards.Count - 1].M_gameobjct.name.Replace ("Clone", "");
        cards[cards.Count - 1].name = name;
        cards[cards.Count - 1].MyImage.sprite = sprite;
        aim = cards[cards.Count - 1];
        return true;
    }
    public Vector2 EndCardPos ()
    {
        // Uses the count after AddCard has run, so this is the slot just reserved: with three
        // cards, x = -1.68 + 2 × 0.57 = -0.54.
        return new Vector2 (-1.68f, -3.13f) + (cards.Count - 1) * Vector2.right * 0.57f;
    }
    public void CheckOk ()
    {
        foreach (MiniCard m in cards)
        {
            if (m.M_gameobjct.activeSelf)
            {
                // Counts active cards per GameObject name, so names A, B, A, A give A = 3.
                if (!GetAmount.ContainsKey (m.M_gameobjct.name))
                {
                    GetAmount.Add (m.M_gameobjct.name, 1);
                }
                else
                {
                    GetAmount[m.M_gameobjct.name]++;
                }
            }
        }
        foreach (var m in GetAmount)
        {
            if (m.Value == 3)
            {
                int amount = 1;
                for (int i = 0; i < cards.Count; i++)
                {
                    // Because amount starts at 1, at most three cards are removed; i-- keeps the
                    // index on the element that shifts into the removed slot.
                    if (cards[i].M_gameobjct.name.Contains (m.Key) && amount <= 3)
                    {
                        cards[i].M_gameobjct.SetActive (false);
                        cards[i].M_Transfrom.SetParent (null);
                        Destroy (cards[i].M_gameobjct);
                        cards.RemoveAt (i);
                        i--;
                        amount++;

                    }
                }
                DarkTonic.MasterAudio.MasterAudio.PlaySound("消除");
            }
        }
        // Cleared so the next call counts from zero.
        GetAmount.Clear ();
    }
    /// <summary>
    /// 将UI中的卡片移除，变相迁移到桌面
    /// </summary>
    public void UI_MoveOut (int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            if (cards.Count > 0)
            {
                // Returns the newest card first. The i-th card in a call is shifted 0.6 to the
                // left, and each call raises y by 0.1 and lowers z by 0.1 so batches stack; for
                // example, the second call's first card lands at +(0, 1.1, -0.4).
                GameCenter.instance.spawnmap.AddCard (cards[cards.Count - 1].M_gameobjct.name, cards[cards.Count - 1].M_Transfrom.position, m_transfrom.position + new Vector3 (-0.6f * i, 1f + MoveOutLine * 0.1f, -0.3f - MoveOutLine * 0.1f));
                cards[cards.Count - 1].M_gameobjct.SetActive (false);
                cards[cards.Count - 1].M_Transfrom.SetParent (null);
                Destroy (cards[cards.Count - 1].M_gameobjct);
                cards.RemoveAt (cards.Count - 1);
            }
        }
        // Increments even when no card was moved.
        MoveOutLine++;
    }
    private int MoveOutLine;
    /// <summary>
    /// 卡片返回
    /// </summary>
    public void Ctrl_Z ()
    {
        UI_MoveOut (1);
    }
    public void GameOver ()
    {
        Debug.Log ("GameOver");
    }
}
