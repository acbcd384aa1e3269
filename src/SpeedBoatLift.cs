/*
 * Shows the player's speed as a whole number and drives the animator's BoatLift flag from the
 * static button flag and the speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedBoatLift : MonoBehaviour
{
   
    private Animator anim;
    public RCCCarControllerV2 Player;
    public Text SpeedText;
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        SpeedText.text = ((int)Player.speed).ToString();

        if (!anim.GetBool("BoatLift") && SpeedBoatLiftButton.isBoatLift && Player.speed>40)
        {
                                                                                                            
            anim.SetBool("BoatLift", true);

        }


        // Parsed as (lifted and button off) or speed below 35; between 35 and 40 neither test
        // fires, so at 38 the current state stays.
        if (anim.GetBool("BoatLift") && !SpeedBoatLiftButton.isBoatLift  || Player.speed< 35)
        {


            anim.SetBool("BoatLift", false);

        }

    }
 
}
