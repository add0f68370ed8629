/*
 * Offers a bribe. The shout sprite pulses in a loop from Start. OnShoutPressed either pays
 * BribeMoney from the stored cash to send a soldier to Position, or shows the not-enough-money
 * text for two seconds.
 */
using UnityEngine;

public class shoutScript : MonoBehaviour {
    public Transform Position;
    public GameObject BribedSoldier;
    public GameObject ShoutSprite;
    public GameObject BribeText;
    public int BribeMoney = 50;
    // Use this for initialization
    void Start ()
    {
        iTween.ScaleTo(ShoutSprite,
        iTween.Hash(
            "scale",
        new Vector3(1.1f,1.1f,1.1f),
"time",
0.5f,
"islocal",
true,
"isloop",
true,
"looptype",
iTween.LoopType.pingPong
))
        ;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnShoutPressed()
    {
        // The bribe succeeds when cash equals the price: with 50 cash and BribeMoney 50, cash
        // becomes 0.
        if (PreferenceManager.getPlayerCash() >= BribeMoney)
        {
            gameObject.SetActive(false);
            // Uses whichever object FindGameObjectWithTag returns for the enemy tag and replaces
            // the inspector value. That soldier's patrol and AI are switched off, the idle mover
            // is switched on and its agent is sent to Position. Cash is deducted even when no
            // enemy is found.
            BribedSoldier = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ENEMY);
            if (BribedSoldier != null)
            {
				BribedSoldier.GetComponent<EnemyPetrol> ().enabled = false;
				BribedSoldier.GetComponent<MoveToIdlePosition> ().enabled = true;
                BribedSoldier.GetComponent<NavMeshAgent>().destination = Position.position;
				BribedSoldier.GetComponent<AIController> ().enabled = false;
                BribedSoldier.GetComponent<Animator>().SetFloat("Translate", 0.01f);

            }
            PreferenceManager.setPlayerCash(PreferenceManager.getPlayerCash() - BribeMoney);
        }
        else
        {
            BribeText.SetActive(true);
            Invoke("DisableText", 2);
        }
    }

    public void DisableText()
    {
        BribeText.SetActive(false);
    }
}
