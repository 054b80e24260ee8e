/*
 * Marker component: objects with it are the ones SeeSawSeat records as seated.
 */
using UnityEngine;

public class SeeSawLaunchable : MonoBehaviour
{
    
}
