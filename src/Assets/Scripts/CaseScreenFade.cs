/*
 * Fades a screen's sprites and text meshes in or out as one. Awake records each child's own alpha,
 * inactive children included. Each ScreenFadeOut call toggles between shown and hidden, sets every
 * child collider to match, and tweens one shared factor over 0.3 s. SetAlpha multiplies that
 * factor into each recorded alpha, so a child stored at 0.5 shows 0.25 at factor 0.5. Hiding ends
 * by deactivating the object.
 */
using DG.Tweening;
using UnityEngine;

public class CaseScreenFade : MonoBehaviour
{
    bool shown;
    float alpha;
    Tween fadeTween;
    SpriteRenderer[] renderers;
    TextMesh[] textmeshes;
    float[] rendererAlphas;
    float[] textAlphas;

    void Awake()
    {
        renderers = GetComponentsInChildren<SpriteRenderer>(true);
        textmeshes = GetComponentsInChildren<TextMesh>(true);
        rendererAlphas = new float[renderers.Length];
        textAlphas = new float[textmeshes.Length];
        for (int i = 0; i < renderers.Length; i++)
        {
            rendererAlphas[i] = renderers[i].color.a;
        }
        for (int i = 0; i < textmeshes.Length; i++)
        {
            textAlphas[i] = textmeshes[i].color.a;
        }
    }

    public void ScreenFadeOut()
    {
        // shown starts false, so the first call fades in despite the method's name.
        shown = !shown;
        // Killing the old tween lets a reversal start from the current factor, and cancels a
        // pending deactivation.
        fadeTween.Kill();
        foreach (BoxCollider2D col in GetComponentsInChildren<BoxCollider2D>(true))
        {
            col.enabled = shown;
        }
        if (shown)
        {
            fadeTween = DOTween.To(SetAlpha, alpha, 1f, 0.3f);
        }
        else
        {
            fadeTween = DOTween.To(SetAlpha, alpha, 0f, 0.3f).OnComplete(() => { gameObject.SetActive(false); });
        }
    }

    void SetAlpha(float a)
    {
        alpha = a;
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].color = new Color(renderers[i].color.r, renderers[i].color.g, renderers[i].color.b, rendererAlphas[i] * a);
        }
        for (int i = 0; i < textmeshes.Length; i++)
        {
            textmeshes[i].color = new Color(textmeshes[i].color.r, textmeshes[i].color.g, textmeshes[i].color.b, textAlphas[i] * a);
        }
    }
}
