using System;
using UnityEngine;

/// <summary>
/// Holds a river's run on the kayak, where its trigger contacts arrive: started, crashed or ended, the
/// clock and balloon points, the midpoint to restart from, and the progress saved at the finish.
/// </summary>
[Serializable]
public class StartController
	: MonoBehaviour
{
    public bool gameStarted;
    public bool endLevel;
    public bool hitObstacle;
    public bool midLevel;
    public bool setMidPoint;
    public float speed;
    public int pointCount;
    public int showTime;
    public float midPointCount;
    public float midShowTime;
    public int nextSceneToLoad;
    public GUI_HUD hudScript;
    public AccelerometerMover moverScript;
    private float clock;
    private Vector3 midPosition;

	// Counts showTime up by one for each whole second of frame time while the run goes on.
	public virtual void Update ()
	{
        if (gameStarted && endLevel == false && hitObstacle == false)
        {
            clock += Time.deltaTime;
            if (clock >= 1.0f)
            {
                showTime += 1;
                clock -= 1.0f;
            }
        }
	}

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Balloon")
        {
            pointCount += 1;
            Destroy(other.gameObject);
        }
        else if (other.gameObject.tag == "Obstacle")
        {
            hitObstacle = true;
            hudScript.retryGame = true;
        }
        else if (other.gameObject.tag == "MidPoint" && setMidPoint == false)
        {
            setMidPoint = true;
            midLevel = true;
            midPointCount = pointCount;
            midShowTime = showTime;
            midPosition = this.transform.position;
        }
        else if (other.gameObject.tag == "Finish")
        {
            endLevel = true;

            // The river is reached in "Level" and its best score kept under "showTime" + river, by the
            // same formula that GUI_HUD shows.
            int river = nextSceneToLoad - 1;
            int score = (110 - showTime) * 10 + pointCount * 20 - river;
            if (river > PlayerPrefs.GetInt("Level"))
                PlayerPrefs.SetInt("Level", river);
            if (score > PlayerPrefs.GetInt("showTime" + river))
                PlayerPrefs.SetInt("showTime" + river, score);
            PlayerPrefs.Save();

            hudScript.retryContinue = true;
        }
    }

    public virtual void ResetLevel()
    {
        gameStarted = false;
        hitObstacle = false;
        endLevel = false;
        pointCount = 0;
        showTime = 0;
        clock = 0;
        moverScript.ResetCharacter();
    }

    /// <summary>
    /// Back to where the midpoint was passed, with its points; the time starts from 0 because PLAY adds
    /// midShowTime to it.
    /// </summary>
    public virtual void ResetMidLevel()
    {
        gameStarted = false;
        hitObstacle = false;
        endLevel = false;
        pointCount = (int)midPointCount;
        showTime = 0;
        clock = 0;
        this.transform.position = midPosition;
    }

    public virtual void Main ()
	{
        hudScript = (GUI_HUD)UnityEngine.Object.FindObjectOfType(typeof(GUI_HUD));
        moverScript = (AccelerometerMover)UnityEngine.Object.FindObjectOfType(typeof(AccelerometerMover));
	}
	
}
