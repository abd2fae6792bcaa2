/*
 * Creates a single copy of the service prefab, kept across scene loads; a static flag makes later
 * Awake calls skip.
 */
using UnityEngine;

public class ServiceInstantiator : MonoBehaviour
{
    public GameObject servicePrefab;
    private static bool isServiceInstantiated = false;

    private void Awake()
    {
        if (!isServiceInstantiated)
        {
            isServiceInstantiated = true;
            var go = Instantiate(servicePrefab);
            go.name = "[SERVICE]";
            DontDestroyOnLoad(go);
        }
    }
}
