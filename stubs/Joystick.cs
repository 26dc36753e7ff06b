// Stand-in for the Joystick Pack asset's Joystick: the on-screen stick, whose Horizontal and Vertical the
// example host sets from the player's `stick H V` command.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal { get; set; }
    public float Vertical { get; set; }
}
