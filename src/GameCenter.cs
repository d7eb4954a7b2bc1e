using UnityEngine;
/// <summary>
/// 游戏中心，卡片由此找到 UI 和地图
/// </summary>
public class GameCenter : MonoBehaviour
{
    public static GameCenter instance;
    public CardUI Card_UI;
    public SpawnMap spawnmap;
    private void Awake ()
    {
        instance = this;
    }
}
