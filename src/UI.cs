using UnityEngine;

public class UI : MonoBehaviour
{
    public static UI Instance;

    /// <summary>
    /// Navigation compares the two by name to tell whether the purchase page is showing.
    /// </summary>
    public GameObject currentActivePage;
    public GameObject purchasePrefab;

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
    }
}
