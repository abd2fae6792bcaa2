/*
 * Wraps Android runtime permission checks for C#. The static methods use AndroidJavaClass to call
 * a Java Permission class inside the package held in UNITY_PACKAGE_NAME, to check, query or
 * request a permission by its full Android name. The three private underscore methods each take a
 * permission string and raise the matching static event. Awake keeps a single instance under the
 * fixed object name NativeActivity and carries it across scene loads, so name-based messages such
 * as Unity's SendMessage or UnitySendMessage find one target.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeActivity : MonoBehaviour
{
    public static NativeActivity Instance;

    private const string UNITY_PACKAGE_NAME = "com.themascoteers.unitynative";

    public delegate void Permission(string permission);
    public static event Permission OnPermissionGranted;
    public static event Permission OnPermissionDeniedOnce;
    public static event Permission OnPermissionDeniedForever;


    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            Instance.gameObject.name = "NativeActivity";
            DontDestroyOnLoad(Instance.gameObject);
        }
        else
        {
            // A later copy, for example from reloading the scene that holds one, destroys itself
            // so only the first instance remains.
            Destroy(gameObject);
        }
    }

    public static bool IsPermitted(AndroidPermission permission)
    {
        AndroidJavaClass unityClass = new AndroidJavaClass(string.Format("{0}.Permission", UNITY_PACKAGE_NAME));
        return unityClass.CallStatic<bool>("hasPermission", GetPermissionString(permission));
    }

    public static bool IsPermissionDeniedForever(AndroidPermission permission)
    {
        AndroidJavaClass unityClass = new AndroidJavaClass(string.Format("{0}.Permission", UNITY_PACKAGE_NAME));
        return unityClass.CallStatic<bool>("isPermissionDeniedForever", GetPermissionString(permission));
    }

    public static void RequestPremission(AndroidPermission permission)
    {
        AndroidJavaClass unityClass = new AndroidJavaClass(string.Format("{0}.Permission", UNITY_PACKAGE_NAME));
        unityClass.CallStatic("requestPermission", GetPermissionString(permission));
    }


    /// <summary>
    /// Appends the enum member's name, so a member named CAMERA yields android.permission.CAMERA.
    /// Member names must match Android's constants exactly, including case.
    /// </summary>
    public static string GetPermissionString(AndroidPermission permittion)
    {
        return "android.permission." + permittion.ToString();
    }

    void _OnPermissionGranted(string permission)
    {
        // An event with no subscribers is null, hence the check before Invoke; the same holds for
        // the other two handlers.
        if (OnPermissionGranted != null)
            OnPermissionGranted.Invoke(permission);
    }

    void _OnPermissionDeniedOnce(string permission)
    {
        if (OnPermissionDeniedOnce != null)
            OnPermissionDeniedOnce.Invoke(permission);
    }

    void _OnPermissionDeniedForever(string permission)
    {
        if (OnPermissionDeniedForever != null)
            OnPermissionDeniedForever.Invoke(permission);
    }
}
