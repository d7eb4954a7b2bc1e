/*
 * Board card that moves into the tray when clicked. Pressing enlarges it if the mouse ray hits
 * something on layer 3. Releasing shrinks it, and if the hit is this card, GotoUI reserves a tray
 * slot and tweens there. The card then destroys itself, drops out of spawnmap, reveals the mini
 * card and runs CheckOk. Hide and Show switch between gray on layer 4 and white on layer 3, so
 * only shown cards fall within the ray's mask.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 牌
/// </summary>
public class 卡片 : MonoBehaviour
{
    //变换
    [SerializeField] private Transform m_transform;
    //实体
    [SerializeField] private GameObject m_gameobject;
    [SerializeField] private SpriteRenderer Boundery;
    [SerializeField] private BoxCollider Collider;
    public float Move_Speed = 5f;
    public float Rotate_Speed = 5f;
    public float Rotate_R = 1f;
    /// <summary>
    /// Set once GotoUI succeeds, which blocks further clicks while the card is in flight.
    /// </summary>
    private bool use = false;
    public Transform M_transform () => m_transform;
    public GameObject M_gameobject () => m_gameobject;
    //开始移动工作
    private void OnMouseDown ()
    {
        if (!use)
        {
            Vector3 mousepos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
            if (MyTools.CreateOffsetRaycast3D (new Vector3 (mousepos.x, mousepos.y, -5),Vector3.forward,200, 1 << 3,true).collider)
            {
                m_transform.DOScale (0.45f, 0.385f);
            }
        }
    }
    //将卡牌变灰
    public void Hide ()
    {
        Boundery.DOColor (Color.gray, 0.3f);
        m_gameobject.layer = 4;

    }
    //正常状态
    public void Show ()
    {
        Boundery.DOColor (Color.white, 0.3f);
        m_gameobject.layer = 3;

    }
    //不是镜头中央的卡牌无法挪走
    private void OnMouseUp ()
    {
        if (!use)
        {
            m_transform.DOScale (0.38f, 0.385f);
            Vector3 mousepos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
            RaycastHit hit = MyTools.CreateOffsetRaycast3D (new Vector3 (mousepos.x, mousepos.y, -5f), Vector3.forward, 200, 1 << 3, true);
            if (hit.collider && hit.collider.gameObject == m_gameobject)
            {
                // A full tray returns false, so use stays false and the card can be tried again.
                use = GotoUI ();
            }
        }
    }
    private bool GotoUI ()
    {
        MiniCard mincard = null;
        //将UI定位到
        if (GameCenter.instance.Card_UI.AddCard (m_gameobject.name, Boundery.sprite, ref mincard))
        {
            m_transform.DOMove (GameCenter.instance.Card_UI.EndCardPos(), 0.3f).OnComplete (()=>
            {
                gameObject.SetActive(false);
                Destroy(gameObject);
                GameCenter.instance.spawnmap.RemoveCard(this);
                // Shown only after arrival so that CheckOk, which counts active cards, sees it.
                mincard.M_gameobjct.SetActive(true);
                GameCenter.instance.Card_UI.CheckOk();
            });
            DarkTonic.MasterAudio.MasterAudio.PlaySound("q弹");
            return true;
        }
        else
        {
            return false;
        }
    }
}
public struct ATile
{
    public Vector3 OffsetPos;
    public int RandomType;
}
