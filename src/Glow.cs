/*
 * Shows a coloured glow on two crease child objects. StartGlow sets both materials to the given
 * colour at startOpacity and fades their alpha to zero. FadeOut swells both glows by half their
 * size while fading them in 0.4 seconds, then Reset snaps the scale back and clears the colour.
 * Start caches the children, their materials and the base scale, then runs FadeOut once so the
 * glows begin hidden.
 */
using UnityEngine;
using DG.Tweening;

public class Glow : MonoBehaviour, IGlowable {

    private bool canGlow = true;
    private Tweener t1, t2;
    private Sequence mySequence, mySequence2;
    private Material material1, material2;
    public float fadeOutTime = 1f;
    private GameObject g1, g2;
    public float startOpacity = 0.8f;
    private Vector3 oldScale;

    void Start()
    {
        g1 = transform.Find("Crease1Glow").gameObject;
        g2 = transform.Find("Crease2Glow").gameObject;
        material1 = g1.GetComponent<Renderer>().material;
        material2 = g2.GetComponent<Renderer>().material;
        oldScale = g1.transform.localScale;
        FadeOut();
    }

    public void StartGlow(float r, float g, float b, float fadeTime = -1)
    {
        if(!canGlow) return;
        // A fadeTime at or below -1, such as the default, falls back to fadeOutTime. Any value
        // above -1 and up to 0 leaves the glow lit with no fade tween.
        float fadeDuration = fadeOutTime;
        if(fadeTime > -1)
            fadeDuration = fadeTime;

        // A fade out still running is finished first, so its reset cannot wipe the new colour.
        mySequence.Kill(true);
        mySequence2.Kill(true);
        material1.SetColor("_Color", new Color(r, g, b, startOpacity));
        material2.SetColor("_Color", new Color(r, g, b, startOpacity));
        
        // Earlier fades are stopped so they do not keep lowering the new colour's alpha.
        if(t1 != null)
            t1.Kill();
        if(t2 != null)
            t2.Kill();

        if(fadeDuration > 0) {
            t1 = DOTween.ToAlpha(() => material1.GetColor("_Color"), x => material1.SetColor("_Color", x), 0f, fadeDuration);
            t2 = DOTween.ToAlpha(() => material2.GetColor("_Color"), x => material2.SetColor("_Color", x), 0f, fadeDuration);
        }
    }

    public void FadeOut()
    {
        t1.Kill();
        t2.Kill();
        float a = 0.5f;
        // The target is 1.5 times g1's current scale, so a scale of 2 becomes 3; the same target
        // is used for both glows.
        Vector3 goingTo = new Vector3(g1.transform.localScale.x + g1.transform.localScale.x*a, g1.transform.localScale.y + g1.transform.localScale.y*a, g1.transform.localScale.z + g1.transform.localScale.z*a);
        float t = 0.4f;
        mySequence = DOTween.Sequence();
        mySequence.Append(g1.transform.DOScale(goingTo, t));
        mySequence.Join(DOTween.ToAlpha(() => material1.GetColor("_Color"), x => material1.SetColor("_Color", x), 0f, t).SetEase(Ease.OutExpo));
        mySequence2 = DOTween.Sequence();
        mySequence2.Append(g2.transform.DOScale(goingTo, t));
        mySequence2.Join(DOTween.ToAlpha(() => material2.GetColor("_Color"), x => material2.SetColor("_Color", x), 0f, t).SetEase(Ease.OutExpo));
        // Only the second sequence calls Reset, and Reset restores both glows; the two sequences
        // share one duration.
        mySequence2.OnComplete(Reset);
    }

    void Reset()
    {
        // oldScale is g1's scale from Start and is applied to both glows.
        g1.transform.localScale = oldScale;
        g2.transform.localScale = oldScale;
        material1.SetColor("_Color", new Color(0, 0, 0, 0));
        material2.SetColor("_Color", new Color(0, 0, 0, 0));
    }
}
