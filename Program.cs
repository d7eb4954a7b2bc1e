// 启动程序：代替 Unity 编辑器和播放器。
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 编辑器与播放器
/// </summary>
public static class Program
{
    /// <summary>
    /// Builds a game scene without the Unity editor: one card template per kind, a tray-card
    /// template, then the GameCenter root whose SpawnMap deals three cards of each kind; returns
    /// the CardUI so callers can undo and move cards out.
    /// </summary>
    public static CardUI Load (params string[] kinds)
    {
        GameObject m = new GameObject ("MiniCard");
        MiniCard mini = m.AddComponent<MiniCard> ();
        mini.M_gameobjct = m;
        mini.M_Transfrom = m.transform;
        mini.MyImage = m.AddComponent<Image> ();
        卡片[] cards = kinds.Select (kind =>
        {
            GameObject go = new GameObject (kind) { layer = 3 };
            go.transform.localScale = Vector3.one * 0.38f;
            // With the 0.38 scale this 1.5 collider spans 0.57, the same as SpawnMap.Size, so a
            // tap hits a card over the area Mark counts as the card.
            go.AddComponent<BoxCollider> ().size = Vector3.one * 1.5f;
            go.AddComponent<SpriteRenderer> ().sprite = new Sprite ();
            卡片 card = go.AddComponent<卡片> ();
            // Does the Inspector's wiring by reflection: each non-public instance field marked
            // SerializeField gets the card's own GameObject if it is of that type, otherwise that
            // type's component on it, or null if none was added above.
            foreach (FieldInfo f in typeof (卡片).GetFields (BindingFlags.Instance | BindingFlags.NonPublic).Where (f => f.IsDefined (typeof (SerializeField))))
            {
                f.SetValue (card, f.FieldType == typeof (GameObject) ? go : go.GetComponent (f.FieldType));
            }
            return card;
        }).ToArray ();
        // Clears the scene after the templates are built, so the scene holds only what is built
        // below; StartGreysTheCoveredCards expects exactly three cards of each kind on the board.
        GameObject.Scene.Clear ();
        GameObject root = new GameObject ("GameCenter");
        GameCenter center = root.AddComponent<GameCenter> ();
        CardUI ui = center.Card_UI = root.AddComponent<CardUI> ();
        ui.Card = mini;
        ui.m_transfrom = new GameObject ("Tray").transform;
        ui.m_transfrom.position = new Vector3 (-1.68f, -3.13f, 0);
        center.spawnmap = root.AddComponent<SpawnMap> ();
        center.spawnmap.Cards = cards;
        // Every component gets Awake before any gets Start, as in Unity, so GameCenter.instance is
        // set before SpawnMap.Start deals and marks the board.
        root.SendMessage ("Awake");
        root.SendMessage ("Start");
        return ui;
    }
    /// <summary>
    /// The ray starts at z = -5 and runs along +z, so it first hits the card nearest the camera; a
    /// miss sends nothing.
    /// </summary>
    public static void Tap (float x, float y)
    {
        Input.mousePosition = new Vector3 (x, y, 0);
        if (Physics.Raycast (new Vector3 (x, y, -5), Vector3.forward, out RaycastHit hit, 200, ~0))
        {
            hit.collider.gameObject.SendMessage ("OnMouseDown");
            hit.collider.gameObject.SendMessage ("OnMouseUp");
        }
    }
    /// <summary>
    /// Tests match this text: one line per active card with its position, " grey" for layer 4, then
    /// the names of the active tray cards.
    /// </summary>
    public static string Show ()
    {
        var active = GameObject.Scene.Where (g => g.activeSelf);
        return string.Concat (active.Where (g => g.GetComponent<卡片> () != null).Select (g => $"{g.name} {g.transform.position}{(g.layer == 4 ? " grey" : "")}\n"))
            + "tray: " + string.Join (" ", active.Where (g => g.GetComponent<MiniCard> () != null).Select (g => g.name));
    }
    static void Main ()
    {
        // Makes float.Parse read '.' decimals on any machine locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        CardUI ui = Load ("apple", "pear", "plum", "grape", "melon", "lemon");
        Console.WriteLine (Show ());
        for (string line; (line = Console.ReadLine ()) != null;)
        {
            // Split() breaks on whitespace, so "0.4 0.4" gives two parts; any other line, blank
            // included, changes nothing but still reprints the board, and a two-part line that is
            // not numeric makes float.Parse throw.
            string[] xy = line.Split ();
            if (line == "z")
            {
                ui.Ctrl_Z ();
            }
            else if (line == "out")
            {
                ui.UI_MoveOut (3);
            }
            else if (xy.Length == 2)
            {
                Tap (float.Parse (xy[0]), float.Parse (xy[1]));
            }
            // Finishes every pending tween and its OnComplete callback, such as SpawnMap's Mark,
            // so the printed board shows settled positions.
            DOTween.CompleteAll ();
            Console.WriteLine (Show ());
        }
    }
}
