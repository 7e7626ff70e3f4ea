/*
 * Scrolls one line of text from right to left near the bottom of the screen and wraps it back to
 * the right edge once it has fully passed. The text starts as the built-in tips string, may be
 * replaced by downloaded text, and falls back to the built-in string if that text is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TickerControl : MonoBehaviour
{

    public string message = "PERFECT RUNS GIVE YOU A SPEED BOOST ON THE NEXT RUN\t\tEARN POWER SHOTS BY SCORING PERFECT RUNS\t\tDON'T FORGET TO COLLECT YOUR MAN OF THE MATCH AWARDS\t\tUNLOCK NEW TEAMS IN THE STORE OR BY WINNING A PRIZE\t\tA PERFECT RUN IS SCORED WHEN YOU TAP JUST AS THE RUNNER REACHES THE CREASE\t\tCOMPETE WITH YOUR FRIENDS BY SIGNING INTO THE LEADERBOARD\t\tA POWER SHOT CAN ONLY BE USED BEFORE THE BALL IS BOWLED\t\tWATCH OUT FOR STAR FIELDERS. THEY ALWAYS SCORE DIRECT HITS\t\tYOU CAN ONLY HOLD ONE POWER SHOT AT A TIME\t\tYOU CAN USE YOUR POWER SHOT BY ALSO SHAKING THE DEVICE\t\tA DIVE CAN BE USED BY EITHER PRESSING THE DIVE BUTTON OR SWIPING\t\tEACH DIVE CONSUMES ONE DIVE TOKEN";

	/// <summary>
	/// Copy of the built-in text taken in Start, restored by OnGUI when message becomes empty.
	/// </summary>
	public string oldMessage;

    public float scrollSpeed = 50.0f;

    public Font square;
    Rect messageRect;

    GUIContent cont;

	
	void Start ()
	{
		oldMessage = message;
        cont = new GUIContent(message);
	}

	/// <summary>
	/// On the first enable OnEnable runs before Start, while cont is still null, so the download
	/// starts only then. Start fills cont with the built-in text until the download replaces it.
	/// </summary>
	void OnEnable() 
	{
		if(cont == null) 
		{
			StartCoroutine(LoadMessage());
		}
	}

	IEnumerator LoadMessage() 
	{
		WWW www = new WWW("http://jalritiagames.example/onemorerun/ticker.txt");
		yield return www;

		message = www.text;
		cont = new GUIContent(message);
		cont.text = message;
		StopAllCoroutines();
	}

    void OnGUI()
    {
        messageRect.y = Screen.height * 0.954f;
        // A Rect's width starts at 0, so this runs only on the first call: it sets the font, sets
        // the size to 5% of screen width (54 on a 1080-pixel screen), and starts the text at the
        // right edge.
        if (messageRect.width == 0)
        {
            GUI.skin.font = square;
			GUI.skin.label.fontSize = Mathf.FloorToInt(Screen.width * 0.05f);
            messageRect.x = Screen.width;
        }

        Vector2 labelSize = GUI.skin.label.CalcSize(cont);

        messageRect.width = labelSize.x + Screen.width / 4;
        messageRect.height = Screen.height * 0.035f;

        // With a 3000-pixel label on a 1080-pixel screen the width is 3270, so the text wraps
        // after moving 4350 pixels, about 87 seconds at 50 per second.
        messageRect.x -= Time.deltaTime * scrollSpeed;
        if (messageRect.x < -messageRect.width)
            messageRect.x = Screen.width;

        GUI.Label(messageRect, message);
		if(message == string.Empty) 
		{
			message = oldMessage;
			cont = new GUIContent(message);
			cont.text = message;
		}
    }
}
