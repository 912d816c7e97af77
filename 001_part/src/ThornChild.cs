using UnityEngine;
using jd.net;
/// <summary>
/// Holds no members.
/// </summary>
public class ThornChild : MonoBehaviour {

}
