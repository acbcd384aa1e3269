/*
 * Button handlers set a static flag that SpeedBoatLift reads every frame.
 */
using UnityEngine;

public class SpeedBoatLiftButton : MonoBehaviour
{
    public static bool Lift;
  public static   bool isBoatLift = false;
    public void LiftBoat()
    {
        isBoatLift = true;
        
    }
    public void DownBoat()
    {
        isBoatLift = false;
    }
}
