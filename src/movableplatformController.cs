using UnityEngine;

/// <summary>
/// A moving platform of a level.
/// </summary>
public class movableplatformController : MonoBehaviour
{
}
