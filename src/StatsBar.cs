/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine.UI;
using UnityEngine;

public class StatsBar : MonoBehaviour
{

}
