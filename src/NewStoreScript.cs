/*
 * Store labels: each item shows EQUIPPED, BOUGHT or BUY from the saved preferences, and the in-app
 * panel is shown or hidden on request.
 */
using UnityEngine;

public class NewStoreScript : MonoBehaviour
{
    // itemStates[i] shows the state of store item i + 1
    public TextMesh[] itemStates;
    public GameObject inAppPanel;

    public void refreshItems ()
    {
        int equipped = PreferenceManager.getItemEquipped();
        for (int i = 0; i < itemStates.Length; i++)
        {
            int item = i + 1;
            // Equipped takes priority over bought. With nothing equipped, getItemEquipped returns
            // 0, which matches no item.
            if (item == equipped)
                itemStates[i].text = "EQUIPPED";
            else if (PreferenceManager.getItemBought(item))
                itemStates[i].text = "BOUGHT";
            else
                itemStates[i].text = "BUY";
        }
    }

    public void ShowInAppPanel (bool show)
    {
        inAppPanel.SetActive(show);
    }
}
