/// <summary>
/// Names are the Android constant suffixes: CAMERA stands for "android.permission.CAMERA".
/// </summary>
public enum AndroidPermission
{
    CAMERA,
    READ_EXTERNAL_STORAGE,
    WRITE_EXTERNAL_STORAGE
}
