/*
 * Keeps a list of child items snapped to a centre point in either a horizontal or a vertical
 * ScrollRect. When the component is added in the editor, Reset builds the holder and the centre
 * marker. Initialize collects the holder's direct children, lays them out spacing apart, and
 * measures the step between the first two. Each frame, in edit mode and play mode alike, Update
 * reinitializes in edit mode when the child count changes, and lays the items out again after a
 * spacing or axis change. It then measures each item's distance to centerTransform, grows the
 * nearest item, glides the holder toward it while no drag is active, and can bend the row into an
 * arc.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ScrollRectExtended))]
[RequireComponent(typeof(Image))]
[RequireComponent (typeof(Mask))]
[ExecuteInEditMode]
public class ScrollSnapLayoutGroup : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public enum ScrollType
    {
        Horizontal,
        Verical
    }

    public ScrollType scrollType;
    /// <summary>
    /// This starts at Horizontal, so a component set to Verical swaps the ScrollRect axis and lays
    /// its items out on its first Update.
    /// </summary>
    private ScrollType currentScrollType;
    public List<GameObject> items = new List<GameObject>();
    public bool circular;
    /// <summary>
    /// This holds the index of the item nearest the centre. It is written each frame once the
    /// layout has been measured, and the arc pass reads it.
    /// </summary>
    public int CURRENT_ITEM_IND = 0;
    public bool rightCircular;
    /// <summary>
    /// The arc offset added per step away from the selected item, in local units.
    /// </summary>
    public float curveAmount = 35;

    [SerializeField]
    [HideInInspector]
    private RectTransform scrollPanel;
    [SerializeField]
    [HideInInspector]
    private Transform centerTransform;
    private float[] distance;
    private bool isDragging;
    private bool initializeDone;
    private float itemDistance;
    private int minItemNum;
    public float spacing = 150;

    [HideInInspector]
    public GameObject selectedObject;
    /// <summary>
    /// The spacing the current layout was built with. Update compares it with spacing to catch
    /// edits.
    /// </summary>
    private float currentSpacing;

    public float selectedSize = 2;
    public float deselectedSize = 1;
    public float offsetToHideItems = 50f;

    public delegate void Select(GameObject item);
    public Select OnSelect;
    [SerializeField]
    [HideInInspector]
    private GameObject putItemsUnderThisObject;

    private Camera cam;
    /// <summary>
    /// The holder position that the next layout pass restores. Only MoveTo changes it.
    /// </summary>
    private Vector3 initialPos;

    private void Reset()
    {
        // Reset runs when the component is added or reset, so the hierarchy is built in the editor
        // only.
        if (!Application.isPlaying)
            CreateAllPanels();
    }

    private void Awake()
    {
        Initialize();
    }

    private bool IsOutOfScreen(GameObject item)
    {
        var screenPos = cam.WorldToScreenPoint(item.transform.position);
        if (scrollType == ScrollType.Verical)
            return screenPos.y - offsetToHideItems > Screen.height || screenPos.y + offsetToHideItems < 0;
        if (screenPos.x - offsetToHideItems > Screen.width || screenPos.x + offsetToHideItems < 0)
        {
            return true;
        }

        return false;
    }

    private void CreateAllPanels()
    {
        RectTransform containerRectTransform = GetComponent<RectTransform>();
        // The container is stretched to fill its parent with zero offsets.
        containerRectTransform.anchorMax = Vector2.one;
        containerRectTransform.anchorMin = Vector2.zero;
        containerRectTransform.offsetMin = Vector3.zero;
        containerRectTransform.offsetMax = Vector3.zero;


        // Create TouchPanel if Scroll Panel is not Created
        if (scrollPanel == null)
        {
            // Create Object
            putItemsUnderThisObject = new GameObject();

            // Set RectTransform and Width Height
            RectTransform itemsHolder = putItemsUnderThisObject.AddComponent<RectTransform>();
            // Set parent to this gameobject
            putItemsUnderThisObject.transform.parent = transform;

            // Set size and position
            itemsHolder.anchorMax = new Vector2(0.5f, 0.5f);
            // The holder is anchored at the container's centre, so item local positions count from
            // the middle.
            itemsHolder.anchorMin = new Vector2(0.5f, 0.5f);
            itemsHolder.sizeDelta = new Vector2(100, 100);

            putItemsUnderThisObject.transform.localScale = Vector3.one;
            putItemsUnderThisObject.transform.localPosition = Vector3.zero;
            putItemsUnderThisObject.name = "PutItemsUnderThisObject";

            scrollPanel = putItemsUnderThisObject.GetComponent<RectTransform>();
        }

        // Create Center Holder
        if (centerTransform == null)
        {
            // The centre marker sits at the container's local zero. Item distances are measured
            // from its world position.
            GameObject tempCenter = new GameObject();
            tempCenter.AddComponent<RectTransform>();
            tempCenter.name = "CenterTransform";
            tempCenter.transform.parent = transform;
            tempCenter.transform.localPosition = Vector3.zero;
            tempCenter.transform.localScale = Vector3.one;

            centerTransform = tempCenter.transform;
        }

        // Setup ScrollRect Component
        ScrollRect itemListScrollRect = GetComponent<ScrollRect>();
        if (scrollType == ScrollType.Horizontal)
        {
            itemListScrollRect.horizontal = true;
            itemListScrollRect.vertical = false;
        }
        else
        {
            itemListScrollRect.horizontal = false;
            itemListScrollRect.vertical = true;
        }
        
        itemListScrollRect.content = scrollPanel;
        itemListScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
        // Turning off inertia stops the content where the drag ends, so the snap in Update takes
        // over at once.
        itemListScrollRect.inertia = false;

        // Setup Image Component
        Image itemListImage = GetComponent<Image>();
        itemListImage.color = new Color(0, 0, 0, 0.3f);
    }

    public void Initialize()
    {
        if (cam == null)
            cam = Camera.main;
        // Selection stays off until a distance pass finds at least two items.
        initializeDone = false;
        SetItems();

        switch (scrollType)
        {
            case ScrollType.Horizontal:
                SetHorizontalSpacing();
                SetHorizontalDistance();
                break;
            case ScrollType.Verical:
                SetVerticalSpacing();
                SetVerticalDistance();
                break;
        }
    }

    private void SetVerticalSpacing()
    {
        float position = 0;
        // Each layout pass also moves the holder back to the position MoveTo last stored.
        putItemsUnderThisObject.transform.localPosition = initialPos;
        for (int i = 0; i < items.Count; i++)
        {
            // Item i goes to y = i*spacing. For example spacing 150 gives 0, 150, 300, and a
            // negative spacing runs the other way.
            items[i].transform.localPosition = new Vector2(0, position);
            position += spacing;
        }
        currentSpacing = spacing;
    }

    private void SetHorizontalSpacing()
    {
        float position = 0f;
        putItemsUnderThisObject.transform.localPosition = initialPos;
        for (int i = 0; i < items.Count; i++)
        {
            items[i].transform.localPosition = new Vector2(position, 0);
            position += spacing;
        }
        currentSpacing = spacing;
    }

    private void SetVerticalDistance()
    {
        if (items.Count > 1)
        {
            distance = new float[items.Count];
            // The step is taken from the first two items after layout. With fewer than two items
            // nothing is measured, and Update skips selection and snapping.
            itemDistance = Mathf.Abs(items[1].GetComponent<RectTransform>().anchoredPosition.y - items[0].GetComponent<RectTransform>().anchoredPosition.y);
            initializeDone = true;
        }
        else
            initializeDone = false;
    }

    private void SetHorizontalDistance()
    {
        if (items.Count > 1)
        {
            distance = new float[items.Count];
            itemDistance = Mathf.Abs(items[1].GetComponent<RectTransform>().anchoredPosition.x - items[0].GetComponent<RectTransform>().anchoredPosition.x);
            initializeDone = true;
        }
        else
            initializeDone = false;
    }

    private void SetItems()
    {
        // This also returns the holder and any grandchildren, and inactive objects are left out.
        // The parent test keeps only the holder's direct children.
        Transform[] _items = scrollPanel.GetComponentsInChildren<Transform>();

        items.Clear();
        for (int i = 0; i < _items.Length; i++)
            if (_items[i].parent == scrollPanel)
                items.Add(_items[i].gameObject);
    }

    private int GetItemCount()
    {
        Transform[] _items = scrollPanel.GetComponentsInChildren<Transform>();

        int count = 0;
        for (int i = 0; i < _items.Length; i++)
            if (_items[i].parent == scrollPanel)
                count++;

        return count;
    }

    public void RefreshList()
    {
        // Only the count is compared, so replacing one child with another is not noticed.
        int itemCount = GetItemCount();
        if (itemCount != items.Count)
            Initialize();
    }

    public void MoveTo(GameObject item)
    {
        // Only the coordinate on the scroll axis changes. An item at x 300 gives a holder x of
        // -300.
        var itemPos = item.transform.localPosition;
        var movePos = putItemsUnderThisObject.transform.localPosition;

        if (scrollType == ScrollType.Horizontal)
            movePos.x = -itemPos.x;
        else
            movePos.y = -itemPos.y;

        // The value is stored rather than applied, so it takes effect at the next layout pass:
        // Initialize, a spacing change or an axis change.
        initialPos = movePos;
    }

    private void Update()
    {
        if (!Application.isPlaying)
        {
            RefreshList();
        }

        // This picks up spacing edits, for instance from the inspector, and lays the items out
        // again.
        if (currentSpacing != spacing)
        {
            switch (scrollType)
            {
                case ScrollType.Verical:
                    SetVerticalSpacing();
                    SetVerticalDistance();
                    break;
                case ScrollType.Horizontal:
                    SetHorizontalSpacing();
                    SetHorizontalDistance();
                    break;
            }
        }

        if (currentScrollType != scrollType)
        {
            initializeDone = false;
            switch (scrollType)
            {
                case ScrollType.Verical:
                    // The ScrollRect's drag axis has to follow the layout axis, or drags would
                    // move the content sideways.
                    GetComponent<ScrollRect>().horizontal = false;
                    GetComponent<ScrollRect>().vertical = true;
                    SetVerticalSpacing();
                    SetVerticalDistance();
                    break;
                case ScrollType.Horizontal:
                    GetComponent<ScrollRect>().horizontal = true;
                    GetComponent<ScrollRect>().vertical = false;
                    SetHorizontalSpacing();
                    SetHorizontalDistance();
                    break;
            }
            currentScrollType = scrollType;
        }

        if (initializeDone)
            for (int i = 0; i < items.Count; i++)
            {
                // A destroyed item stops measuring and selection until Initialize runs again.
                if (items[i]) {
                    if (scrollType == ScrollType.Verical)
                    {
                        distance[i] = Mathf.Abs(centerTransform.position.y - items[i].transform.position.y);
                    }
                    else
                    {
                        distance[i] = Mathf.Abs(centerTransform.position.x - items[i].transform.position.x);
                    }
                }
                else
                {
                    initializeDone = false;
                    break;
                }
            }

        if (initializeDone)
        {

            float minItemDistance = Mathf.Min(distance);

            for (int i = 0; i < items.Count; i++)
            {
                // Screen culling runs only in play mode. In the editor, hidden items are switched
                // back on.
                if (Application.isPlaying && IsOutOfScreen(items[i]))
                {
                    if (items[i].activeSelf)
                    {
                        items[i].SetActive(false);
                        // Hiding an item ends this frame's update, so the rest of the items, the
                        // snap and the arc wait a frame.
                        return;
                    }
                }
                else if (!items[i].activeSelf)
                    items[i].SetActive(true);

                if (minItemDistance == distance[i])
                {
                    minItemNum = i;
                    // Tied items all grow, and the index ends on the last of them.
                    CURRENT_ITEM_IND = i;
                    if (OnSelect != null)
                    {
                        // OnSelect fires only on a change and only when it has a subscriber. With
                        // no subscriber, selectedObject is not updated either.
                        if (selectedObject != items[i])
                        {
                            selectedObject = items[i];
                            OnSelect(items[i]);
                        }
                    }
                    items[i].transform.localScale = Vector3.Lerp(
                        items[i].transform.localScale,
                        new Vector3(selectedSize, selectedSize, selectedSize),
                        10 * Time.deltaTime
                    );
                    
                }
                else
                {
                    items[i].transform.localScale = Vector3.Lerp(
                        items[i].transform.localScale,
                        new Vector3(deselectedSize, deselectedSize, deselectedSize),
                        10 * Time.deltaTime
                    );
                }
            }

            if (!isDragging)
            {
                // The target brings the nearest item to the centre. With spacing 150 and item 2
                // the target is -300. With spacing -150 the items sit at 0, -150, -300, so the
                // target is +300.
                LerpToItem(minItemNum * ((spacing < 0? 1 : -1) * itemDistance));
            }
        }

        // Offsets items sideways in proportion to their distance from the selected one, which
        // bends the row into an arc: x in vertical mode, y in horizontal mode. The selected index
        // is only current once the snap pass above has run over the present items.
        if (circular && initializeDone)
        {
            // With curveAmount 35, rightCircular on and item 2 of 5 selected, the offsets for
            // items 0 to 4 are 70, 35, 0, 35, 70. With rightCircular off they are negative. Each
            // frame moves an item 5*deltaTime of the way toward its offset.
            float curveAmout = 0;
            for (int i = CURRENT_ITEM_IND + 1; i < items.Count; i++)
            {
                if (rightCircular)
                    curveAmout += curveAmount;
                else
                    curveAmout -= curveAmount;
                items[i].transform.localPosition = Vector3.Lerp(items[i].transform.localPosition, scrollType == ScrollType.Verical ? new Vector2(curveAmout, items[i].transform.localPosition.y) : new Vector2(items[i].transform.localPosition.x, curveAmout), Time.deltaTime / 0.2f);
            }
            curveAmout = 0;
            for (int i = CURRENT_ITEM_IND; i >= 0; i--)
            {
                items[i].transform.localPosition = Vector3.Lerp(items[i].transform.localPosition, scrollType == ScrollType.Verical ? new Vector2(curveAmout, items[i].transform.localPosition.y) : new Vector2(items[i].transform.localPosition.x, curveAmout), Time.deltaTime / 0.2f);

                if (rightCircular)
                    curveAmout += curveAmount;
                else
                    curveAmout -= curveAmount;
            }
        }
    }


    private void LerpToItem(float position)
    {
        if (scrollType == ScrollType.Verical)
        {
            // The factor is 40*deltaTime, about 0.67 at 60 fps. Mathf.Lerp clamps it to 1 when a
            // frame is longer than 1/40 s, so the holder then lands on the target in one step.
            float newY = Mathf.Lerp(scrollPanel.anchoredPosition.y, position, Time.deltaTime * 40);
            Vector2 newPositionY = new Vector2(scrollPanel.anchoredPosition.x, newY);
            scrollPanel.anchoredPosition = newPositionY;
        }
        else
        {
            float newX = Mathf.Lerp(scrollPanel.anchoredPosition.x, position, Time.deltaTime * 40);
            Vector2 newPosition = new Vector2(newX, scrollPanel.anchoredPosition.y);
            scrollPanel.anchoredPosition = newPosition;
        }
    }

    public void OnBeginDrag(PointerEventData data)
    {
        // Snapping is paused between the start and end of a drag, so the user's drag is not
        // fought.
        isDragging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDragging = false;
    }
}
