using UnityEngine;

/// <summary>
/// Has no members.
/// </summary>
public class DestroyCellects : MonoBehaviour
{
}//class DestroyCellects
