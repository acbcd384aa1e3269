/*
 * Spins this object each frame about the local axis chosen in Around, by speed degrees per frame,
 * so the turn rate follows the frame rate.
 */
using UnityEngine;

public class RotorsRotate : MonoBehaviour
{
    public float speed;
    public enum RotateAround
    {
        Around_X,
        Around_Y,
        Around_Z
    }
    public RotateAround Around;


    void Update()
    {
        switch (Around)
        {
            case RotateAround.Around_X:

                transform.Rotate(speed, 0, 0);

                break;


            case RotateAround.Around_Y:
                transform.Rotate(0, speed, 0);

                break;


            case RotateAround.Around_Z:

                transform.Rotate(0, 0, speed);

                break;




        }
    }
}
