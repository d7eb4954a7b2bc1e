// Unity 界面的替身（无法获得）。
namespace UnityEngine.UI;

public class Image : Behaviour { public Sprite sprite; }
/// <summary>
/// Empty, so unlike Unity's it arranges no children.
/// </summary>
public class HorizontalLayoutGroup : Behaviour { }
