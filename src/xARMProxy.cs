using UnityEngine;
#if UNITY_IPHONE
#endif

[ExecuteInEditMode]
public class xARMProxy : MonoBehaviour {
}
