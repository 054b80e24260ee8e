using UnityEngine;

/// <summary>
/// Marker component: only objects with it move a PushableObject.
/// </summary>
public class Pusher : MonoBehaviour
{
    
}
