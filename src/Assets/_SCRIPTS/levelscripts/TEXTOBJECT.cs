/*
 * Shows text typewriter-style. SetText stores the wanted string and clears the mesh. The
 * MatchTextStrings coroutine, started once in Awake, reveals one more character each time it
 * resumes after a 0.01 s wait.
 */
using UnityEngine;
using System.Collections;

public class TEXTOBJECT : MonoBehaviour {

	public TextMesh tmesh;
	BoxCollider2D box;
	Vector2 pos;
	Vector2 vel;
	Vector2 origin;
	string wantedtext;
	string currenttext;
	int textcursor;
	void Awake () {
		tmesh = GetComponent<TextMesh>();
		box = GetComponent<BoxCollider2D>();
		origin = Vector2.zero;
		SetText("this is text.");

		StartCoroutine("MatchTextStrings");
	}

	// Update is called once per frame
	void Update () {
	}
	public void SetText(string text)
	{
		wantedtext = text;
		// Resetting textcursor matters because the coroutine shows the prefix of that length.
		tmesh.text = currenttext = string.Empty;
		textcursor = 0;
	}
	IEnumerator MatchTextStrings()
	{
		while(true)
		{
			if(wantedtext.Length > currenttext.Length)
			{
				textcursor ++;
				currenttext = wantedtext.Substring(0,textcursor);
				tmesh.text = currenttext;
			}
			yield return new WaitForSeconds(0.01f);
		}
	}
}
