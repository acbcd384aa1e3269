/*
 * Fires through the linked launcher while this element is held: pressing sets the flag, releasing
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class PointerButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {



	public bool MoveForward; 

	[SerializeField]
	private  rocketLauncher rl;
	 
	void Update()
	{
		
		if(MoveForward)
		{
			// Fires one bullet per frame while held, so the fire rate follows the frame rate.
			rl.Bullet_shots();
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		MoveForward = true;
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		MoveForward = false;
	}

}
