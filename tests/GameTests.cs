/*
 * Drives the game through Program.Load, Tap and Show and settles tweens with DOTween.CompleteAll.
 * Each test begins with Load, which clears the scene and deals twelve cards of four kinds: nine on
 * the bottom layer and three on the next.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Xunit;

/// <summary>
/// 共用一个场景，故只有一个类
/// </summary>
public class GameTests
{
    static string[] kinds = { "apple", "pear", "plum", "lemon" };
    // 在 y = 5 逐张放下并点击
    static string TapRow (params string[] row)
    {
        for (int i = 0; i < row.Length; i++)
        {
            // Since from and to are the same point, the tween only triggers Mark; at y = 5 and z =
            // -1 the card lies clear of the board, and the 0.6 spacing exceeds the 0.57 card
            // width, so the tap hits only this card.
            GameCenter.instance.spawnmap.AddCard (row[i], new Vector3 (i * 0.6f, 5, -1), new Vector3 (i * 0.6f, 5, -1));
            Program.Tap (i * 0.6f, 5);
            DOTween.CompleteAll ();
        }
        return Program.Show ();
    }

    [Fact]
    public void TapTakesAFreeCardOnly ()
    {
        Program.Load (kinds);
        // This tap lands only on the covered card at the origin, which must stay put; the next one
        // hits the free card at (0.285, 0.285, -0.1), which must leave the board.
        Program.Tap (-0.2f, -0.2f);
        Program.Tap (0.4f, 0.4f);
        DOTween.CompleteAll ();
        string show = Program.Show ();
        Assert.Contains (" (0, 0, 0)\n", show);
        Assert.DoesNotContain ("(0.28, 0.28, -0.1)", show);
        Assert.Matches ("tray: [a-z]+$", show);
    }

    [Fact]
    public void ThreeOfAKindAreCleared ()
    {
        Program.Load (kinds);
        Assert.EndsWith ("tray: pear plum", TapRow ("apple", "pear", "apple", "plum", "apple"));
        Assert.DoesNotContain (GameObject.Scene, g => !g.activeSelf);
    }

    [Fact]
    public void StartGreysTheCoveredCards ()
    {
        Program.Load (kinds);
        var board = GameObject.Scene.Where (g => g.GetComponent<卡片> () != null);
        Assert.Equal (kinds.SelectMany (k => new[] { k, k, k }).Order (), board.Select (g => g.name).Order ());
        // The layer-1 row at y 0.285 overlaps the bottom rows at y 0 and 0.57 (a gap of 0.285,
        // under 0.57) but not the row at 1.14.
        Assert.All (board, g => Assert.Equal (g.transform.position.z == 0 && g.transform.position.y < 1, g.layer == 4));
    }

    [Fact]
    public void UndoAndMoveOutSendTrayCardsBack ()
    {
        CardUI ui = Program.Load (kinds);
        TapRow ("apple", "pear", "plum", "lemon");
        ui.Ctrl_Z ();
        DOTween.CompleteAll ();
        Program.Tap (-1.68f, -2.13f);
        DOTween.CompleteAll ();
        ui.UI_MoveOut (3);
        ui.UI_MoveOut (3);
        DOTween.CompleteAll ();
        Assert.DoesNotContain (GameObject.Scene, g => !g.activeSelf);
        // Apple lies 0.1 nearer than lemon and within Size of it, so Mark greys lemon; plum is 0.6
        // away in x and stays free.
        Assert.EndsWith ("lemon (-1.68, -2.03, -0.4) grey\nplum (-2.28, -2.03, -0.4)\npear (-2.88, -2.03, -0.4)\napple (-1.68, -1.93, -0.5)\ntray: ", Program.Show ());
    }

    [Fact]
    public void FullTrayRefusesTheEighthCard ()
    {
        Program.Load (kinds);
        var output = new System.IO.StringWriter ();
        Console.SetOut (output);
        // Pairs never make three, so seven cards fill the tray and the eighth, lemon at 7 × 0.6 =
        // 4.2, stays on the board.
        string show = TapRow ("apple", "apple", "pear", "pear", "plum", "plum", "lemon", "lemon");
        Assert.Contains ("GameOver", output.ToString ());
        Assert.EndsWith ("lemon (4.2, 5, -1)\ntray: apple apple pear pear plum plum lemon", show);
    }
}
