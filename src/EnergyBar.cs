/*
 * Shows energy out of 10 as text and as the fill's x scale: 4 gives "4/10" and x scale 0.4.
 */
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
    public TextMesh energyText;
    public Transform fill;

    public void updateBar (int value)
    {
        energyText.text = value + "/10";
        fill.localScale = new Vector3(value / 10f, fill.localScale.y, fill.localScale.z);
    }
}
