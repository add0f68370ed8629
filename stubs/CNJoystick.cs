// Stand-in for the CNJoystick on-screen joystick control: only its enabled/disabled state.
using UnityEngine;

public class CNJoystick : MonoBehaviour
{
    public bool Disabled { get; private set; }
    public void Enable () { Disabled = false; }
    public void Disable () { Disabled = true; }
}
