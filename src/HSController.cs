using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fills the menu's scoreTxt with the saved player name and a line for each river that has a saved
/// score under "showTime" + river.
/// </summary>
[Serializable]
public class HSController
	: MonoBehaviour
{
    public GUI_MainMenu menuScript;

    public virtual IEnumerator getScores()
    {
        string scores = PlayerPrefs.GetString("playerName");
        for (int river = 1; river <= 12; river++)
        {
            if (PlayerPrefs.GetInt("showTime" + river) != 0)
                scores += "\nRiver " + river + ": " + PlayerPrefs.GetInt("showTime" + river);
        }
        menuScript.scoreTxt.clear();
        menuScript.scoreTxt.text = scores;
        yield break;
    }

    public virtual void Main ()
	{
        menuScript = (GUI_MainMenu)UnityEngine.Object.FindObjectOfType(typeof(GUI_MainMenu));
	}
	
}
