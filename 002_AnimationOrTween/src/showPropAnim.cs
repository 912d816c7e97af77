/*
 * Component holding a reference to the sprite that shows a prop.
 */
using UnityEngine;

public class showPropAnim : MonoBehaviour
{
		public UISprite showProp;
}
