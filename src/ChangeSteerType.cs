/*
 * Holds the control scheme in the static ControlType, starting as "Buttons". Each ChangeControls
 * call flips Type between 1 and 2, which gives "Buttons" or "Tilt".
 */
using UnityEngine;

public class ChangeSteerType : MonoBehaviour {

	public static string ControlType;
	int Type;
	// Use this for initialization
	void Start ()
	{
		ControlType = "Buttons";
		Type = 1;
	}
	public void ChangeControls(){
		Type = Type < 2 ? Type + 1 : 1;
		switch (Type) {
			case 1:
				ControlType="Buttons";
				break;
			case 2:
				ControlType="Tilt";
				break;
			case 3:
				ControlType="Tilt";
				break;
			default: ControlType="Buttons";
				break;
		}
	}

}
