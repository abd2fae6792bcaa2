using UnityEngine.UI;

/// <summary>
/// The ScrollRect the scroll layout groups require; GetComponent&lt;ScrollRect&gt;() finds it.
/// </summary>
public class ScrollRectExtended : ScrollRect
{
}
