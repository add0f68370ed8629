using UnityEngine;

// Slides a panel between its local positions (UI time: runs while the game is paused).
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
    public Vector3[] positions;
    public float time = 0.5f;

    public void MoveToPostion (int index, bool instant = false, float delay = 0, System.Action onComplete = null)
    {
        LeanTween.cancel(gameObject);
        if (instant)
        {
            transform.localPosition = positions[index];
            if (onComplete != null)
                onComplete();
            return;
        }
        LeanTween.moveLocal(gameObject, positions[index], time).setUseEstimatedTime(true).setDelay(delay).setOnComplete(onComplete);
    }
}
