/*
 * Each enable slides the target text in from 0.675 units left and fades it in over 0.5 seconds;
 * disabling restores its position and deactivates it.
 */
using UnityEngine;
using DG.Tweening;

public class TextFade : MonoBehaviour
{

	Vector3 textmepos;
	public GameObject textme;
	TextMesh textmesh;

	void Awake()
	{
		textmesh = textme.GetComponent<TextMesh>();
	}

	void OnEnable()
	{
		// Saved so OnDisable can put the text back at its resting spot.
		textmepos = textme.transform.position;

		textme.transform.position = new Vector3(textmepos.x - 0.675f, textmepos.y, textmepos.z);
		textme.transform.DOMoveX(textmepos.x, 0.5f).SetEase(Ease.OutQuint);
		textmesh.color = new Color(textmesh.color.r, textmesh.color.g, textmesh.color.b, 0);
		DOTween.To(() => textmesh.color, x => textmesh.color = x, new Color(textmesh.color.r, textmesh.color.g, textmesh.color.b, 1), 0.5f);
	}

	void OnDisable()
	{
		textme.transform.position = textmepos;
		textme.SetActive(false);
	}
}
