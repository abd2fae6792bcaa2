/*
 * Keeps a horizontal row of items snapped to the centre of a ScrollRect, growing the item nearest
 * the holder and shrinking the rest. Create builds the holder, content panel and item copies and
 * wires this component. Start spreads the items by padding and measures the step between the first
 * two. After that, each frame the component measures every item's horizontal distance to the
 * holder, hides items that are off screen, scales the items, raises OnSelect and OnDeselect, and
 * glides the panel toward the nearest item unless a drag is in progress. A click on the holder
 * fires OnPanelSelect; with alwaysInFocus off, clicks also switch isFocus.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class ScrollRectSnap : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public delegate void Initialize();
    public event Initialize OnInitialized;

    public delegate void PanelSelect();
    public event PanelSelect OnPanelSelect;

    public delegate void Select(GameObject item);
    public event Select OnSelect;

    public delegate void Deselect(GameObject item);
    public event Deselect OnDeselect;

    public RectTransform itemHolderRectTransform;
    public RectTransform scrollPanel;
    public GameObject[] items;
    public float[] distance;
    public Vector2 padding = new Vector2(200, 0);
    public float selectedItemZposition = 300f;
    public float selectedSize = 2f;
    public float rotateSpeed = 20;
    public bool alwaysInFocus = true;
    public bool isFocus = true;
    public float offsetToHideItems = 50f;
    private bool isDragging;
    private float itemDistance;
    private int minItemNum;
    private Camera cam;
    public GameObject lastSelectedItem;
    private GameObject lastDeselctedItem;

    /// <summary>
    /// Builds canvas &gt; ItemHolder &gt; ScrollPanel &gt; a copy of each given item, all at unit
    /// scale and local zero. It returns the component added to ItemHolder, whose Start will lay the
    /// copies out.
    /// </summary>
    public static ScrollRectSnap Create(List<GameObject> items, Canvas canvas, Vector3 itemHolderSize)
    {
        Vector3 normalScale = new Vector3(1, 1, 1);
        // Object Holder
        GameObject ItemHolder = new GameObject();
        ItemHolder.name = "ItemHolder";
        ItemHolder.transform.parent = canvas.transform;
        ItemHolder.transform.localPosition = Vector3.zero;
        ItemHolder.transform.localScale = itemHolderSize;

        // Scroll Panel
        GameObject ScrollPanel = new GameObject();
        ScrollPanel.name = "ScrollPanel";
        ScrollPanel.transform.parent = canvas.transform;
        ScrollPanel.transform.localScale = normalScale;
        ScrollPanel.transform.parent = ItemHolder.transform;
        ScrollPanel.transform.localPosition = Vector3.zero;

        GameObject[] newItemList = new GameObject[items.Count];
        int i = 0;
        foreach (var item in items)
        {
            var newItem = Instantiate(item);
            newItem.name = item.name;
            newItem.transform.parent = ScrollPanel.transform;
            newItem.transform.localScale = normalScale;           
            newItem.transform.localPosition = Vector3.zero;
            newItemList[i] = newItem;
            i++;
        }

        // Setup Item Panel
        RectTransform itemHolderRectTransform = ItemHolder.AddComponent<RectTransform>();
        // Vector3 (1,1,1) converts to the Vector2 (1,1) here, so with anchorMin (0,0) and a zero
        // size delta the holder fills the canvas.
        itemHolderRectTransform.anchorMax = normalScale;
        itemHolderRectTransform.anchorMin = new Vector2(0, 0);
        itemHolderRectTransform.sizeDelta = Vector2.zero;

        // Setup Scroll Panel
        RectTransform scrollPanelRectTransform = ScrollPanel.AddComponent<RectTransform>();
        // The content panel is a 100x100 box anchored at the holder's centre, so an item at local
        // x 0 sits in the middle.
        scrollPanelRectTransform.anchorMax = new Vector2(0.5f, 0.5f);
        scrollPanelRectTransform.anchorMin = new Vector2(0.5f, 0.5f);
        scrollPanelRectTransform.sizeDelta = new Vector2(100, 100);

        // Setup Item Panel
        ScrollRect scrollRect = ItemHolder.AddComponent<ScrollRect>();
        scrollRect.content = scrollPanelRectTransform;
        scrollRect.movementType = ScrollRect.MovementType.Unrestricted;
        scrollRect.vertical = false;

        // Setup Image
        Image image = ItemHolder.AddComponent<Image>();
        // With alpha 0 the image is invisible but can still take raycasts, so drags and the click
        // test in CheckFocus can land on the holder.
        Color imageColor = image.color;
        imageColor.a = 0;
        image.color = imageColor;

        // Setup Item Panel Component
        ScrollRectSnap itemPanel = ItemHolder.AddComponent<ScrollRectSnap>();
        itemPanel.scrollPanel = scrollPanelRectTransform;
        itemPanel.items = newItemList;
        itemPanel.itemHolderRectTransform = itemHolderRectTransform;

        return itemPanel;
    }

    private void Awake()
    {
        cam = Camera.main;
    }

    private void Start()
    {
        SetPadding();
        // Zero deceleration stops the panel as soon as the drag ends, leaving the movement to the
        // snap in Update.
        GetComponent<ScrollRect>().decelerationRate = 0;
        distance = new float[items.Length];
        // This needs at least two items. With padding (200,0) and item 0 at x 0, the step is 200.
        itemDistance = Mathf.Abs(items[1].GetComponent<RectTransform>().anchoredPosition.x - items[0].GetComponent<RectTransform>().anchoredPosition.x);
    }

    private void SetPadding()
    {
        Vector2 itemPadding = padding;
        // Item 0 stays where it is, and item i gets x = i*padding.x with i*padding.y added to its
        // y. For example padding (200,0) gives x 200, 400, 600 for items 1 to 3.
        for (int i = 1; i < items.Length; i++)
        {
            items[i].transform.localPosition = new Vector2(itemPadding.x, items[i].transform.localPosition.y + itemPadding.y);
            itemPadding += padding;
        }
        // The event fires from Start, so a handler added in the same frame as Create is still in
        // time.
        if (OnInitialized != null)
        {
            OnInitialized();
        }
    }

    private void Update()
    {
        CheckFocus();

        for (int i = 0; i < items.Length; i++)
        {
            // The distance is measured in world x from the holder's own position, which is the
            // point the items are centred on.
            distance[i] = Mathf.Abs(transform.position.x - items[i].transform.position.x);
        }

        float minItemDistance = Mathf.Min(distance);

        for (int i = 0; i < items.Length; i++)
        {
            if (IsOutOfScreen(items[i]))
            {
                if (items[i].activeSelf)
                {
                    items[i].SetActive(false);
                    // Hiding an item ends this frame's pass, so the later items and the snap wait
                    // until the next frame.
                    return;
                }
            }
            else if (!items[i].activeSelf)
                items[i].SetActive(true);

            // Mathf.Min returns one of the array's values, so the exact match is reliable. Any
            // tied items all grow, and minItemNum ends on the last of them. With isFocus false no
            // item grows.
            if (minItemDistance == distance[i] && isFocus)
            {
                minItemNum = i;

                items[i].transform.localScale = Vector3.Lerp(
                    items[i].transform.localScale,
                    new Vector3(selectedSize, selectedSize, selectedSize),
                    20 * Time.deltaTime
                );
                if (OnSelect != null)
                {
                    // OnSelect fires only when the nearest item changes and someone is subscribed.
                    // CheckFocus clears lastSelectedItem so that the same item can fire again.
                    if (lastSelectedItem != items[i])
                    {
                        lastSelectedItem = items[i];
                        OnSelect(items[i]);
                    }
                }
            }
            else
            {
                items[i].transform.localScale = Vector3.Lerp(
                    items[i].transform.localScale,
                    new Vector3(0.5f, 0.5f, 0.5f),
                    20 * Time.deltaTime
                );
                if (OnDeselect != null)
                {
                    // This fires every frame for every item that is not the nearest one, not just
                    // when the selection changes.
                    OnDeselect(items[i]);
                }
            }
        }

        if (!isDragging)
        {
            // The target is the panel x that brings the nearest item to the centre. For item 2
            // with a step of 200, the target is -400.
            LerpToItem(minItemNum * (-itemDistance));
        }
    }

    private bool IsOutOfScreen(GameObject item)
    {
        var screenPos = cam.WorldToScreenPoint(item.transform.position);
        // With a screen width of 1080 and an offset of 50, an item counts as off screen once its
        // screen x passes 1130 or drops below -50.
        if (screenPos.x - offsetToHideItems > Screen.width || screenPos.x + offsetToHideItems < 0)
        {
            return true;
        }

        return false;
    }

    private void CheckFocus()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A click whose raycast hits the holder itself clears the remembered selection and
            // fires OnPanelSelect, but only when that event has subscribers. The click then skips
            // the focus test below.
            var pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.position = (Vector2)Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerEventData, results);
            if (results.Count > 0)
            {
                for (int i = 0; i < results.Count; i++)
                {
                    if (results[i].gameObject == gameObject)
                    {
                        if (OnPanelSelect != null)
                        {
                            lastDeselctedItem = null;
                            lastSelectedItem = null;
                            OnPanelSelect();
                        }
                        return;
                    }
                }
            }
        }

        // When alwaysInFocus is set, isFocus keeps its current value. It is true by default, so
        // the nearest item keeps growing.
        if (alwaysInFocus)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            var pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.position = (Vector2)Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerEventData, results);
            if (results.Count > 0)
            {
                // Any UI hit counts, not just the holder or its items.
                isFocus = true;
                return;
            }
            // A click that hit no UI element takes the focus away; without a click it stays.
            isFocus = false;
        }
    }

    private void Rotate(GameObject g)
    {
        g.transform.Rotate(transform.up, rotateSpeed * Time.deltaTime);
    }

    private void LerpToItem(float position)
    {
        // The factor is 20*deltaTime, about 0.33 at 60 fps, so the panel covers a third of the
        // remaining gap each frame.
        float newX = Mathf.Lerp(scrollPanel.anchoredPosition.x, position, Time.deltaTime * 20);
        Vector2 newPosition = new Vector2(newX, scrollPanel.anchoredPosition.y);
        scrollPanel.anchoredPosition = newPosition;
    }

    public void BeginDrag()
    {
        // This lets a caller pause and resume snapping the same way the drag handlers below do.
        isDragging = true;
    }

    public void EndDrag()
    {
        isDragging = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDragging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDragging = false;
    }
}
