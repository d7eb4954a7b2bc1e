/*
 * Deals the board and greys the cards that others cover. Start builds a shuffled deck of three
 * tiles per template, places them and runs Mark; AddCard and RemoveCard change the map list and
 * re-mark, AddCard only once its move tween completes.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 地图：摆放桌面上的卡片，并标记被压住的
/// </summary>
public class SpawnMap : MonoBehaviour
{
    //每种卡片的骨架，名字即种类
    public 卡片[] Cards;
    //卡片宽度
    public float Size = 0.57f;
    List<卡片> map = new List<卡片> ();
    private void Start ()
    {
        //每种三张，随机顺序
        List<ATile> tiles = new List<ATile> ();
        for (int i = 0; i < Cards.Length * 3; i++)
        {
            // Inserting at a random index from 0 to Count (Range's int maximum is exclusive)
            // shuffles the deck while it is built; the types run 0,0,0,1,1,1 and so on.
            tiles.Insert (Random.Range (0, tiles.Count + 1), new ATile { RandomType = i / 3 });
        }
        //每层 3x3，下一层向右上偏半张、离镜头近 0.1
        for (int i = 0; i < tiles.Count; i++)
        {
            ATile tile = tiles[i];
            // The layer is i / 9 in whole numbers: with Size 0.57, i = 9 gives (0.285, 0.285,
            // -0.1), and twelve tiles leave three on layer 1.
            tile.OffsetPos = new Vector3 (i % 3 * Size, i / 3 % 3 * Size, 0) + new Vector3 (Size, Size, -0.2f) * (i / 9 / 2f);
            NewCard (Cards[tile.RandomType].name, transform.position + tile.OffsetPos);
        }
        Mark ();
    }
    private 卡片 NewCard (string name, Vector3 pos)
    {
        卡片 card = Instantiate (System.Array.Find (Cards, c => c.name == name), transform);
        // Instantiate adds "(Clone)" to the name; resetting it keeps the kind as the name that
        // Show and Find use.
        card.name = name;
        card.transform.position = pos;
        map.Add (card);
        return card;
    }
    public void AddCard (string name, Vector3 from, Vector3 to)
    {
        NewCard (name, from).transform.DOMove (to, 0.3f).OnComplete (Mark);
    }
    public void RemoveCard (卡片 card)
    {
        map.Remove (card);
        Mark ();
    }
    //被更近的卡片压住的变灰，其余恢复
    private void Mark ()
    {
        foreach (卡片 card in map)
        {
            Vector3 p = card.transform.position;
            // Covered means a strictly smaller z, which is nearer the camera, plus |dx| and |dy|
            // both under Size; a card never covers itself or a card on its own layer.
            if (map.Exists (o => o.transform.position.z < p.z && Mathf.Abs (o.transform.position.x - p.x) < Size && Mathf.Abs (o.transform.position.y - p.y) < Size))
            {
                card.Hide ();
            }
            else
            {
                card.Show ();
            }
        }
    }
}
