/*
 * Shows or hides this object's sprite overlay. Showing restores the sprite's first-seen alpha, the
 * collider and the active state at once. Hiding disables the collider, fades the sprite out over
 * 0.3 s, then deactivates the object.
 */
using DG.Tweening;
using UnityEngine;

public class ButtonFader : MonoBehaviour
{
    SpriteRenderer gray;
    float grayAlpha;

    public void EnableGray(bool enable)
    {
        if (gray == null)
        {
            gray = GetComponent<SpriteRenderer>();
            grayAlpha = gray.color.a;
        }
        // Stops a fade still running, so its OnComplete cannot deactivate an object that was just
        // shown again.
        gray.DOKill();
        if (enable)
        {
            gray.color = new Color(gray.color.r, gray.color.g, gray.color.b, grayAlpha);
            GetComponent<BoxCollider2D>().enabled = true;
            gameObject.SetActive(true);
        }
        else if (gameObject.activeSelf)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            gray.DOFade(0, 0.3f).OnComplete(() => { gameObject.SetActive(false); });
        }
    }
}
