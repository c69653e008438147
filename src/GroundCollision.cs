/*
 * Ground trigger that sets PlayerMovement ground flags. Legs-tagged colliders update their
 * parent's onGround, with an upward impulse of 5 on entry. Player-tagged colliders update their
 * own offGround.
 */
using UnityEngine;

public class GroundCollision : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D collider)
	{

		if (collider.tag.Equals("legs"))
		{
			
			collider.transform.parent.GetComponent<PlayerMovement>().onGround = true;

			collider.transform.parent.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 5f), ForceMode2D.Impulse);
		}
		else if (collider.tag.Equals("Player"))
		{
			collider.GetComponent<PlayerMovement>().offGround = true;
		}

	}
	void OnTriggerExit2D(Collider2D collider)
	{
		if (collider.tag.Equals("legs"))
		{
		
			collider.transform.parent.GetComponent<PlayerMovement> ().onGround = false;
		}
		else if (collider.tag.Equals("Player"))
		{
			collider.gameObject.GetComponent<PlayerMovement>().offGround = false;
		}
	}
}
