/*
 * Builds the in-level HUD from UIToolkit sprites, text and buttons. Each LateUpdate then refreshes
 * time and points from the shared StartController, asks for and stores a player name, and shows
 * either the welcome screen or the end-of-level score with stars. The button handlers write back
 * to StartController: Play starts the run or loads the next scene, Restart resets to the start or
 * the midpoint, and Exit returns to StartScene. The flags startGame, retryGame and retryContinue
 * decide which buttons LateUpdate reveals. Main finds the two UIToolkit objects by name and the
 * StartController.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GUI_HUD
	: MonoBehaviour
{
    /// <summary>
    /// Copied from StartController at the end of Start, and 0 until then.
    /// </summary>
    private int nextSceneToLoad;
	
	// Use this for initialization
    public  bool startGame = true;
    public  bool retryGame;
    public  bool retryContinue;
    public  UIToolkit buttonUI;
    public  UIToolkit textUI;
    public  AudioClip buttonSound;
    public  bool typing = false;
    public  UISprite bannerBoxImage;
    public  bool BannerBox;
    public  bool askForName = true;
    public  StartController startScript;
    private  TouchScreenKeyboard keyboard;
    public  string tempString = string.Empty;
    public  string playerName = string.Empty;
    public  UIButton PlayBtn;
    public  UIButton ExitBtn;
    public  UIButton RestartBtn;
    public  UIButton NameBoxBtn;
    public  UISprite OneStar;
    public  UISprite TwoStar;
    public  UISprite ThreeStar;
    public  UITextInstance nameText;
    public  UITextInstance finalScore;
    public  UITextInstance timerText;
    public  UITextInstance scoreText;
    public  UITextInstance welcomeText;
    public  UIText text;

    /// <summary>
    /// Runs as a coroutine. Every HUD element is created and wired before the first yield, most of
    /// them hidden, and LateUpdate afterwards only toggles and rewrites them.
    /// </summary>
    public virtual IEnumerator Start()
    {

        text = new UIText(textUI, "ImpactFont", "ImpactFont_0.png");

        timerText = text.addTextInstance(" ", 0, 0, 0.5f, 5, Color.white, UITextAlignMode.Center, UITextVerticalAlignMode.Top);
        timerText.positionFromTopRight(0.01f, 0.15f);

        scoreText = text.addTextInstance(" ", 0, 0, 0.5f, 5, Color.white, UITextAlignMode.Center, UITextVerticalAlignMode.Top);
        scoreText.positionFromTopRight(0.10f, 0.15f);

        finalScore = text.addTextInstance(" ", 0, 0, 0.5f, 5, Color.white, UITextAlignMode.Center, UITextVerticalAlignMode.Top);
        finalScore.positionFromCenter(0.05f, 0);
        finalScore.hidden = true;

        welcomeText = text.addTextInstance(" ", 0, 0, 0.5f, 5, Color.white, UITextAlignMode.Center, UITextVerticalAlignMode.Top);
        welcomeText.positionFromCenter(0, 0);
        welcomeText.hidden = true;

        nameText = text.addTextInstance("Enter Name", 0, 0, 0.5f, 5, Color.white, UITextAlignMode.Center, UITextVerticalAlignMode.Top);
        nameText.positionFromCenter(0, 0);
        nameText.hidden = true;

        OneStar = buttonUI.addSprite("OneStar.png", 0, 0, 10);
        OneStar.positionFromCenter(0, 0);
        OneStar.hidden = true;
        TwoStar = buttonUI.addSprite("TwoStar.png", 0, 0, 10);
        TwoStar.positionFromCenter(0, 0);
        TwoStar.hidden = true;
        ThreeStar = buttonUI.addSprite("ThreeStar.png", 0, 0, 10);
        ThreeStar.positionFromCenter(0, 0);
        ThreeStar.hidden = true; 

        NameBoxBtn = UIButton.create(buttonUI, "NameBox.png", "NameBox.png", 0, 0, 6);
        NameBoxBtn.centerize();
        NameBoxBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
        NameBoxBtn.positionFromCenter(0, 0);
        // Each button forwards its touch-up-inside to the matching handler below; the lambda
        // ignores the sender.
        NameBoxBtn.onTouchUpInside += sender => this.onTouchNameBoxBtn();
        NameBoxBtn.touchDownSound = buttonSound;
        NameBoxBtn.hidden = true;
        
        // The banner is sized to 85% of the screen width and 15% of its height.
        bannerBoxImage = buttonUI.addSprite("noInternetAd.png", 0, 0, 0);
        bannerBoxImage.positionFromCenter(-0.42f, 0);
        bannerBoxImage.setSize(Screen.width * .85f, Screen.height * .15f);

        PlayBtn = UIButton.create(buttonUI, "PlayBtn.png", "PlayBtn.png", 0, 0, 6);
        PlayBtn.centerize();
        PlayBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
        PlayBtn.positionFromCenter(0.4f, -0.2f);
        PlayBtn.onTouchUpInside += sender => this.onTouchPlayBtn();
        PlayBtn.touchDownSound = buttonSound;
        PlayBtn.hidden = true;

        RestartBtn = UIButton.create(buttonUI, "RefreshBtn.png", "RefreshBtn.png", 0, 0, 6);
        RestartBtn.centerize();
        RestartBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
        RestartBtn.positionFromCenter(0.4f, 0.2f);
        RestartBtn.onTouchUpInside += sender => this.onTouchRestartBtn();
        RestartBtn.touchDownSound = buttonSound;
        RestartBtn.hidden = true;

        ExitBtn = UIButton.create(buttonUI, "ExitBtn.png", "ExitBtn.png", 0, 0, 6);
        ExitBtn.centerize();
        ExitBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
        ExitBtn.positionFromTopLeft(0.01f, 0.01f);
        ExitBtn.onTouchUpInside += sender => this.onTouchExitBtn();
        ExitBtn.touchDownSound = buttonSound;

        // The scene number is read only after this 0.2 second wait, so handlers and the score
        // formula see 0 before then.
        yield return new WaitForSeconds(0.2f);


        nextSceneToLoad = startScript.nextSceneToLoad;
    }

    public virtual void onTouchNameBoxBtn()
    {
        typing = true;
        nameText.clear();
        nameText.text = " ";
         // Opens the on-screen keyboard; LateUpdate polls it while typing is true.
         keyboard = TouchScreenKeyboard.Open(nameText.text, TouchScreenKeyboardType.NamePhonePad);

    }

    public virtual void onTouchPlayBtn()
    {
        // Scenes load only when retryContinue is set. Scene 13 goes back to StartScene. Numbers
        // below 10 get a leading zero, so 7 loads Scene07 while 12 loads Scene12.
        if (nextSceneToLoad != 13)
        {
            if (retryContinue && nextSceneToLoad < 10)
            {
                Application.LoadLevel("Scene0" + nextSceneToLoad);
                Debug.Log("loading" + nextSceneToLoad);
                retryContinue = false;
            }
            else if (retryContinue)
            {
                Application.LoadLevel("Scene" + nextSceneToLoad);
                Debug.Log("loading" + nextSceneToLoad);
                retryContinue = false;
            }
        }
        else if (retryContinue == true)
        {
            Application.LoadLevel("StartScene");
            retryContinue = false;
        }
        
        // This part runs even after a scene load was requested above. At a midpoint the saved
        // points come back and the saved time is added onto showTime; otherwise points restart
        // from 0.
        if (startScript.midLevel)
        {
            startScript.gameStarted = true;
            startGame = false;
            startScript.pointCount = (int)startScript.midPointCount;
            startScript.showTime = (int)(startScript.midShowTime + startScript.showTime);
        }
        else
        {
            startScript.gameStarted = true;
            startGame = false;
            startScript.pointCount = 0;
        }        

        welcomeText.hidden = true;
        PlayBtn.hidden = true;
        RestartBtn.hidden = true;
    }

    public virtual void onTouchExitBtn()
    {
        startScript.pointCount = 0;
        Application.LoadLevel("StartScene");
    }

    public virtual void onTouchRestartBtn()
    {

        // Three cases. After a finished level, all progress, midpoint included, is cleared and
        // play restarts at once. After a crash past the midpoint, the level resumes from it.
        // Otherwise the whole level is reset. In the last two cases startGame brings back the
        // welcome text and Play button on the next LateUpdate.
        if (retryContinue)
        {
            retryGame = false;
            startGame = true;
            startScript.hitObstacle = false;
            // Clearing midLevel here makes the next crash restart from the start, not the old midpoint.
            startScript.midLevel = false;
            startScript.setMidPoint = false;
            startScript.midPointCount = 0;
            startScript.midShowTime = 0;
            startScript.ResetLevel();
            startScript.gameStarted = true;
            startGame = false;
            retryContinue = false;
            OneStar.hidden = true;
            TwoStar.hidden = true;
            ThreeStar.hidden = true;
            finalScore.hidden = true;
        }
        else if (startScript.midLevel)
        {
            startScript.ResetMidLevel();
            startGame = true;
            retryGame = false;
            Debug.Log("retrying after passed mid-level");
        }
        else
        {
            startScript.ResetLevel();
            startGame = true;
            retryGame = false;
        }
        RestartBtn.hidden = true;
        PlayBtn.hidden = true;
    }

    public virtual void LateUpdate()
    {
        // While no name is saved, the name box is forced visible every frame.
        if (PlayerPrefs.GetString("playerName").Length < 1)
        {
            askForName = true;
            NameBoxBtn.hidden = false;
            nameText.hidden = false;
        }
        else
        {
            askForName = false;
            NameBoxBtn.hidden = true;
            nameText.hidden = true;
            playerName = PlayerPrefs.GetString("playerName");
        }

        timerText.clear();

        timerText.text = "Time: " + startScript.showTime;

        scoreText.clear();

        // Each collected point shows as 20 on screen.
        scoreText.text = "Points: " + startScript.pointCount*20;

        if (typing)
        {
            // When the keyboard closes, its text is saved under playerName in PlayerPrefs and
            // typing ends; the mirroring below still runs this frame.
            if (keyboard != null && keyboard.done)
            {
                NameBoxBtn.hidden = true;
                nameText.hidden = true;
                playerName = keyboard.text;
                PlayerPrefs.SetString("playerName", playerName);
                PlayerPrefs.Save();
                typing = false;
            }
            
            if(keyboard != null)
            {
                nameText.text = keyboard.text;
                playerName = nameText.text;
            }
            
        }

        // The welcome screen appears only once a name is stored; the river number shown is
        // nextSceneToLoad minus 1.
        if (startGame == true && askForName == false)
        {
            welcomeText.clear();
            welcomeText.text = "Hi, " + PlayerPrefs.GetString("playerName") + "\n\nYour on " + "River: " + (startScript.nextSceneToLoad - 1) + "\n\nBe sure to collect all\nthe BALLOONS!";
            welcomeText.hidden = false;
            PlayBtn.hidden = false;
            NameBoxBtn.hidden = true;
            nameText.hidden = true;
        }
        else if(askForName == true && !TouchScreenKeyboard.visible)
        {
            NameBoxBtn.hidden = false;
            nameText.hidden = false;
        }

        if (retryContinue == true)
        {
            PlayBtn.hidden = false;
            RestartBtn.hidden = false;
            
            // Score is (110 - showTime) * 10 + pointCount * 20 - (nextSceneToLoad - 1). Example:
            // showTime 60, 20 points and nextSceneToLoad 5 give 500 + 400 - 4 = 896, which earns
            // three stars. Scores from 450 to 799 get two stars, and lower scores get one.
            if (((110 - startScript.showTime) * 10) + (startScript.pointCount * 20) - (nextSceneToLoad - 1) >= 800)
            {
                finalScore.clear();
                finalScore.text = "Score: " + ((110 - startScript.showTime) * 10 + (startScript.pointCount * 20) - (nextSceneToLoad - 1));
                finalScore.hidden = false;
                ThreeStar.hidden = false;
                TwoStar.hidden = true;
                OneStar.hidden = true;
            }
            else if (((110 - startScript.showTime) * 10) + (startScript.pointCount * 20) - (nextSceneToLoad - 1) >= 450)
            {
                finalScore.clear();
                finalScore.text = "Score: " + ((110 - startScript.showTime) * 10 + (startScript.pointCount * 20) - (nextSceneToLoad - 1));
                finalScore.hidden = false;
                TwoStar.hidden = false;
                OneStar.hidden = true;
                ThreeStar.hidden = true;
            }
            else
            {
                finalScore.clear();
                finalScore.text = "Score: " + ((110 - startScript.showTime) * 10 + (startScript.pointCount * 20) - (nextSceneToLoad - 1));
                finalScore.hidden = false;
                OneStar.hidden = false;
                ThreeStar.hidden = true;
                TwoStar.hidden = true;
            }
        }
        else if(retryGame == true)
        {
            // After a crash only Restart is offered, not Play.
            RestartBtn.hidden = false;
        }
    }
   

    public virtual void Main()
    {
        // Objects named buttonGUI and textGUI must exist in the scene, since GameObject.Find
        // returns null otherwise.
        buttonUI = (UIToolkit)GameObject.Find("buttonGUI").GetComponent(typeof(UIToolkit));
        textUI = (UIToolkit)GameObject.Find("textGUI").GetComponent(typeof(UIToolkit));
        startScript = (StartController)UnityEngine.Object.FindObjectOfType(typeof(StartController));
    }
	
}
