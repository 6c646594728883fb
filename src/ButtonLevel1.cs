/*
 * Loads a scene when the object carrying this component is clicked, choosing the scene name from
 * the level value, so l3 loads level1_3 and l10 loads level1_10.
 */
using UnityEngine;

public class ButtonLevel1 : MonoBehaviour
{
	public enum Level1{l1,l2,l3,l4,l5,l6,l7,l8,l9,l10};

	/// <summary>
	/// Defaults to l1, the first enum member, so an unset button loads level1_1.
	/// </summary>
	public Level1 level;

	/// <summary>
	/// Unity calls this on a click only if the object has a Collider.
	/// </summary>
	private void OnMouseDown()
	{
		if(level == Level1.l1)
		{
			Application.LoadLevel("level1_1");
		}
		else if(level == Level1.l2)
		{
			Application.LoadLevel("level1_2");
		}
		else if(level == Level1.l3)
		{
			Application.LoadLevel("level1_3");
		}
		else if(level == Level1.l4)
		{
			Application.LoadLevel("level1_4");
		}
		else if(level == Level1.l5)
		{
			Application.LoadLevel("level1_5");
		}
		else if(level == Level1.l6)
		{
			Application.LoadLevel("level1_6");
		}
		else if(level == Level1.l7)
		{
			Application.LoadLevel("level1_7");
		}
		else if(level == Level1.l8)
		{
			Application.LoadLevel("level1_8");
		}
		else if(level == Level1.l9)
		{
			Application.LoadLevel("level1_9");
		}
		else if(level == Level1.l10)
		{
			// A cast value outside l1 to l10 matches no branch, so nothing loads.
			Application.LoadLevel("level1_10");
		}
	}
}
