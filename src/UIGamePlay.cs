/*
 * The first UIGamePlay to wake becomes Instance and holds the score Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGamePlay : MonoBehaviour
{
    public static UIGamePlay Instance;

    public Text scoreText;

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
    }
}
