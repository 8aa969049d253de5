/*
 * Exposes a privately set mood value and an empty setup method.
 */
using UnityEngine;

public class Room : MonoBehaviour
{
    public float Mood { get; private set; }
    
    public void SetupRoom()
    {
    }
}
