// EasyTween, working replacement for the outside UI animation add-on (own code, written from
// src/'s calls): toggles its object between open and closed; closing takes a short animation
// time and ends hidden.
using System.Collections;
using UnityEngine;

public class EasyTween : MonoBehaviour
{
	public float duration = 0.5f;

	public void OpenCloseObjectAnimation()
	{
		if (gameObject.activeSelf) StartCoroutine(Close());
		else gameObject.SetActive(true);
	}

	IEnumerator Close()
	{
		yield return new WaitForSeconds(duration);
		gameObject.SetActive(false);
	}
}
