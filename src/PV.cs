using UnityEngine;

/// <summary>
/// Predefined vectors shared by the scripts.
/// </summary>
public static class PV
{
    public static readonly Vector3 V_0_0_0 = Vector3.zero;
    public static readonly Vector3 V_1_1_1 = Vector3.one;
}
