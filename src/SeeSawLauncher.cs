/*
 * Marker component: its collider staying in a SeeSaw trigger starts a launch, and leaving it
 * resets the seesaw.
 */
using UnityEngine;

public class SeeSawLauncher : MonoBehaviour
{
    
}
