/*
 * Each time the object is enabled, it resets the child sprites and text meshes cached in Awake to
 * full opacity. After seven seconds, DOTween fades them out, and the object is then deactivated.
 */
using DG.Tweening;
using UnityEngine;

public class ContainerFade : MonoBehaviour
{
    bool fadeout;
    float timepassed;
    SpriteRenderer[] renderers = new SpriteRenderer[5];
    TextMesh[] textmeshes = new TextMesh[1];
    private void Awake()
    {
        renderers = GetComponentsInChildren<SpriteRenderer>();
        textmeshes = GetComponentsInChildren<TextMesh>();
    }
    private void OnEnable()
    {
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].color = new Color(renderers[i].color.r, renderers[i].color.g, renderers[i].color.b, 1);
            renderers[i].DOFade(0, 0.5f).SetDelay(7).OnComplete(() => { gameObject.SetActive(false); });
        }
        for (int i = 0; i < textmeshes.Length; i++)
        {
            // Captured per iteration so each tween's getter and setter target their own mesh.
            var mesh = textmeshes[i];
            textmeshes[i].color = new Color(textmeshes[i].color.r, textmeshes[i].color.g, textmeshes[i].color.b, 1);
            DOTween.To(() => mesh.color, x => mesh.color = x, new Color(mesh.color.r, mesh.color.g, mesh.color.b, 0), 0.5f).SetDelay(7);
        }
    }
}
