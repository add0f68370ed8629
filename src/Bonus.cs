/*
 * A pickup that reacts only to an object tagged Player entering its trigger. It passes its value
 * to the HUD by kind, then destroys itself so it pays out once.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
{
    public enum Kind { Cash, Health, Time }

    public int value;
    public Kind kind;
    public HudScript hud;

    void OnTriggerEnter (Collider other)
    {
        if (other.tag != Constants.TANK3D_TAG_PLAYER)
            return;
        if (kind == Kind.Cash)
            hud.onCashPicked (value);
        else if (kind == Kind.Health)
            hud.onHealthPicked (value);
        else
            hud.onTimePicked (value);
        Destroy (gameObject);
    }
}
