/*
 * Plays a tween on click. When none is assigned, it uses one found on the same GameObject and
 * caches it in the field.
 */
using UnityEngine;

public class PlayTweenOnClick : MonoBehaviour
{
    public dfTweenPlayableBase tween;

    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
    {
        if (tween == null)
        {
            tween = GetComponent<dfTweenPlayableBase>();
            if (tween == null)
            {
                // With no tween either way, the error is logged and the click is ignored.
                Debug.LogError("No tween assigned and no tween found on gameobject", this);
                return;
            }
        }

        tween.Play();
    }
}
