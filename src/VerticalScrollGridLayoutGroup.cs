/*
 * Sets up a vertical scroll view whose content is a grid. CreatePanels stretches the container
 * over its parent. It adds a content holder that fills the container and pivots at its top edge,
 * with a ContentSizeFitter and a GridLayoutGroup, and points the ScrollRect at that holder. Reset
 * calls it when the component is added. MoveTo brings a given item's row to the top.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ScrollRectExtended))]
[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Mask))]
[ExecuteInEditMode]
public class VerticalScrollGridLayoutGroup : MonoBehaviour
{
    [SerializeField]
    [HideInInspector]
    public RectTransform scrollPanel;
    [SerializeField]
    [HideInInspector]
    private GameObject putItemsUnderThisObject;

    private void Reset()
    {
        // The holder is built only once. CreatePanels also checks the holder object, so calling it
        // again keeps the existing content.
        if (scrollPanel == null)
            CreatePanels();
    }

    public void CreatePanels()
    {
        RectTransform containerRectTransform = GetComponent<RectTransform>();
        containerRectTransform.anchorMax = new Vector2(1, 1);
        containerRectTransform.anchorMin = new Vector2(0, 0);
        containerRectTransform.transform.localPosition = Vector3.zero;
        containerRectTransform.offsetMin = Vector3.zero;
        containerRectTransform.offsetMax = Vector3.zero;


        // Create TouchPanel if Scroll Panel is not Created
        if (scrollPanel == null && !putItemsUnderThisObject)
        {
            // Create Object
            putItemsUnderThisObject = new GameObject();

            // Set RectTransform and Width Height
            RectTransform itemsHolder = putItemsUnderThisObject.AddComponent<RectTransform>();
            // Set parent to this gameobject
            putItemsUnderThisObject.transform.parent = transform;

            // Set size and position
            itemsHolder.anchorMax = new Vector2(1, 1);
            itemsHolder.anchorMin = new Vector2(0, 0);
            itemsHolder.offsetMin = Vector3.zero;
            itemsHolder.offsetMax = Vector3.zero;
            // The top pivot keeps the grid's first row at the top while the fitter grows the
            // holder downward.
            itemsHolder.pivot = new Vector2(0.5f, 1);

            putItemsUnderThisObject.transform.localScale = Vector3.one;
            putItemsUnderThisObject.transform.localPosition = Vector3.zero;
            putItemsUnderThisObject.name = "PutItemsUnderThisObject";
            ContentSizeFitter fitter = putItemsUnderThisObject.AddComponent<ContentSizeFitter>();
            // MinSize sets the holder's height to the grid's minimum height, so the ScrollRect has
            // the whole grid to scroll over.
            fitter.verticalFit = ContentSizeFitter.FitMode.MinSize; 
            GridLayoutGroup layoutGroup = putItemsUnderThisObject.AddComponent<GridLayoutGroup>();
            layoutGroup.childAlignment = TextAnchor.UpperCenter;

            scrollPanel = putItemsUnderThisObject.GetComponent<RectTransform>();
        }

        // Setup ScrollRect Component
        ScrollRect itemListScrollRect = GetComponent<ScrollRect>();
        itemListScrollRect.horizontal = false;
        itemListScrollRect.content = scrollPanel;

        // Setup Image Component
        Image itemListImage = GetComponent<Image>();
        itemListImage.color = new Color(0, 0, 0, 0.3f);
    }

    public void MoveTo(GameObject item)
    {
        var itemPos = (Vector2)item.transform.localPosition;
        var movePos = (Vector2)putItemsUnderThisObject.transform.localPosition;

        // An item at local y -400 puts the holder at y 400, which lifts that item to the top.
        // Casting to Vector2 also sets the holder's z to 0.
        movePos.y = -itemPos.y;

        putItemsUnderThisObject.transform.localPosition = movePos;
    }
}
