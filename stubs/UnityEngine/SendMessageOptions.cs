// Stand-in for Unity's engine (not Unity).
namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
