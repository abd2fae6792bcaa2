// A plain stand-in for the Android side of the permission plugin, the Java class
// com.themascoteers.unitynative.Permission that NativeActivity reaches through AndroidJavaClass.
// It keeps each permission's state, answers a request as the host has set, and reports back to the
// GameObject named "NativeActivity" by SendMessage, as the plugin does.
using System.Collections.Generic;
using UnityEngine;

namespace com.themascoteers.unitynative
{
    public static class Permission
    {
        public enum Answer
        {
            Grant,
            DenyOnce,
            DenyForever
        }

        /// <summary>How the user answers the next requests; set by the host.</summary>
        public static Answer answer = Answer.Grant;
        static readonly HashSet<string> granted = new HashSet<string>();
        static readonly HashSet<string> deniedForever = new HashSet<string>();

        public static bool hasPermission(string permission) => granted.Contains(permission);

        public static bool isPermissionDeniedForever(string permission) => deniedForever.Contains(permission);

        public static void requestPermission(string permission)
        {
            string callback = "_OnPermissionGranted";
            if (answer == Answer.Grant)
                granted.Add(permission);
            else if (answer == Answer.DenyOnce)
                callback = "_OnPermissionDeniedOnce";
            else
            {
                deniedForever.Add(permission);
                callback = "_OnPermissionDeniedForever";
            }
            GameObject.Find("NativeActivity").SendMessage(callback, permission);
        }
    }
}
