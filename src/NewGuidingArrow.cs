/*
 * Points an arrow along a NavMesh path, first toward each active hint and then, once hints stop
 * being active, toward the escape checkpoint. The arrow's colour shows how far the agent still is
 * from its target. Start waits 0.1 seconds and then calls DisableArrow, which either hides the
 * arrow on levels above 20 or turns on guiding and finds the checkpoint by tag. Update only steers
 * the arrow after that. The static Constants.ColorChangedVariable flag tells Update when to take a
 * new starting distance, and Update clears it after use.
 */
using UnityEngine;

public class NewGuidingArrow : MonoBehaviour
{

    public GameObject targetObj;
    public Transform CurrentHint;
    public NavMeshAgent agent;
    public bool HintsCompleted;
    public HintsSerialActivation HintsPos;
    public MeshRenderer arrowSprite;
    bool startGuiding;
    public float startingDistance;
    public float remainingDistance;
    public Color ArrowColor;
    public GameObject player;

    // Use this for initialization
    void Start()
    {
        // The call is delayed so the checkpoint lookup runs a short time after startup rather than
        // at once.
        Invoke("DisableArrow", 0.1f);
    }
    void DisableArrow()
    {
        if (Constants.Selected_Level > 20)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            startGuiding = true;
            targetObj = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT);

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (startGuiding)
        {
            if (HintsCompleted)
            {

                // The checkpoint is only switched on if this is not a guard-key level, or if the
                // key is equipped. Otherwise it keeps its current active state.
                if (Constants.GuardKeyLevel == false || (Constants.GuardKeyLevel == true && Constants.KeyEquipped == true))
                {
                    targetObj.SetActive(true);

                }

                NavMeshPath path = new NavMeshPath();
                if (agent.enabled)
                {
                    agent.CalculatePath(targetObj.transform.position, path);
                    // corners[0] is the agent's own position, so corners[1] is the next waypoint.
                    // With fewer than two corners the arrow keeps its last heading.
                    if (path.corners.Length > 1)
                        this.transform.LookAt(path.corners[1]);

                    // Only the yaw is kept, so the arrow stays level even when the next waypoint
                    // is higher or lower.
                    this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, 0);


                    // This one-shot flag turns the current distance into the baseline used for
                    // colour. Clearing it stops later frames from moving that baseline.
                    if (Constants.ColorChangedVariable == true)
                    {
                        startingDistance = Vector3.Distance(agent.transform.position, targetObj.transform.position);
                        Constants.ColorChangedVariable = false;
                    }

                    remainingDistance = Vector3.Distance(agent.transform.position, targetObj.transform.position);
                    ChangeColor(remainingDistance, startingDistance);
                }
            }
            else
            {
                targetObj.SetActive(false);
                // The current hint is followed while it is active or showing its shout icon. Once
                // neither is true, the arrow switches to the checkpoint from the next frame on.
                if (HintsPos.Hints[HintsPos.currentHintnumber].GetComponent<HintDesc>().IsAcTive || HintsPos.Hints[HintsPos.currentHintnumber].GetComponent<HintDesc>().ShoutIconHint)
                {
                    CurrentHint = HintsPos.Hints[HintsPos.currentHintnumber].gameObject.transform;

                    NavMeshPath path = new NavMeshPath();
                    if (agent.enabled)
                    {
                        agent.CalculatePath(CurrentHint.transform.position, path);

                        if (path.corners.Length > 1)
                            this.transform.LookAt(path.corners[1]);

                        this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, 0);
                        if (Constants.ColorChangedVariable == true)
                        {
                            startingDistance = Vector3.Distance(agent.transform.position, CurrentHint.position);
                            Constants.ColorChangedVariable = false;
                        }

                        remainingDistance = Vector3.Distance(agent.transform.position, CurrentHint.position);


                        ChangeColor(remainingDistance, startingDistance);
                    }
                }
                else
                {
                    HintsCompleted = true;
                }
            }
        }
    }
    public void ChangeColor(float RemDistance, float TotalDistance)
    {
        // The ratio is taken from the remainingDistance field. Example: 5 out of 10 gives 0.5,
        // which sets red to 1.275. A ratio of 1.5 sets green to 1.275. A ratio of exactly 1 leaves
        // the colour unchanged.
        var percentComplete = remainingDistance / TotalDistance;


        if (percentComplete < 1)
        {

            ArrowColor.r = (float)(percentComplete * 2.55);
            arrowSprite.material.color = ArrowColor;
        }
        if (percentComplete > 1)
        {

            // Ratios above 2 are capped at 2, which gives green 0.
            if (percentComplete > 2)
            {
                percentComplete = 2.0f;

            }
            ArrowColor.g = (float)((2 - percentComplete) * 2.55);
            arrowSprite.material.color = ArrowColor;
        }
    }

    public void disablePlayer()
    {
        // A SelectedPlayer value of 0 hides one named child model. Any other value hides the other
        // one.
        if (Constants.SelectedPlayer == 0)
        {

            Transform fighter = player.transform.FindChild("Indian_fighter");
            fighter.gameObject.SetActive(false);
        }
        else
        {
            Transform fighter = player.transform.FindChild("Fighter");
            fighter.gameObject.SetActive(false);

        }
    }
}
