/*
 * Builds and runs the game's main menu from code. Start creates every text, button and sprite
 * through the two UI toolkits, leaves only the main screen visible and hooks each button to a
 * touch handler. The handlers switch screens by flipping hidden flags, and onTouchBackBtn works
 * out which screen is open from which elements are visible. River buttons, loading and the kayak
 * picker read player progress from PlayerPrefs keys such as Level, showTimeN and kayak. Buying the
 * unlock is a chain of billing callbacks: the store button initializes the service, billing
 * support triggers an inventory query, and the query result either records an existing purchase or
 * starts one, with success saved under androidUnlocked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Holds references to every menu element; Start replaces most public UI fields, so Inspector
/// values for them are overwritten, while buttonUI, textUI, buttonSound, scoreScript and isLocked
/// are read as set.
/// </summary>
[System.Serializable]
public class GUI_MainMenu : MonoBehaviour{
//Variables for the menu buttons text
public bool isLocked;
public UITextInstance playTxt;
public UITextInstance loadTxt;
public UITextInstance storeTxt;
public UITextInstance settingsTxt;
public UITextInstance quitGameTxt;

//Variables for the Running Screen text
public UITextInstance river01Txt;
public UITextInstance river02Txt;
public UITextInstance river03Txt;
public UITextInstance river04Txt;
public UITextInstance river05Txt;
public UITextInstance river06Txt;
public UITextInstance river07Txt;
public UITextInstance river08Txt;
public UITextInstance river09Txt;
public UITextInstance river10Txt;
public UITextInstance river11Txt;
public UITextInstance river12Txt;

//Variables for the Running Screen buttons
public UIButton river01Btn;
public UIButton river02Btn;
public UIButton river03Btn;
public UIButton river04Btn;
public UIButton river05Btn;
public UIButton river06Btn;
public UIButton river07Btn;
public UIButton river08Btn;
public UIButton river09Btn;
public UIButton river10Btn;
public UIButton river11Btn;
public UIButton river12Btn;

//Variables for the Settings buttons and text
public UIButton BlueKayak;
/// <summary>
/// Each Selected sprite sits at its kayak button's position, and the settings screen shows exactly
/// one of the three to mark the stored choice.
/// </summary>
public UISprite BlueKayakSelected;
public UIButton RedKayak;
public UISprite RedKayakSelected;
public UIButton ZebraKayak;
public UISprite ZebraKayakSelected;
public UIButton musicCreditBtn;

//Variables for the confirm start
public UITextInstance MessageTxt;
/// <summary>
/// MessageTxt and this box are shared by every showMessage call and stay hidden at all other times.
/// </summary>
public UISprite MessageBox;

//Variable for buttons
public UIButton startBtn;
public UIButton loadBtn;
public UIButton storeBtn;
public UIButton settingsBtn;
public UIButton quitBtn;
public UIButton backBtn;
/// <summary>
/// The high-score label and button share one position, so the text acts as the blank button's
/// caption, the same pairing used for the start, load, store, settings and quit entries.
/// </summary>
public UITextInstance hScoreTxt;
public UIButton hScoreBtn;
/// <summary>
/// Visible only on the high-score screen; onTouchBackBtn uses its visibility as the last of its
/// three screen checks.
/// </summary>
public UITextInstance scoreTxt;

//Variables used in general cases
public UIText text;

/// <summary>
/// Shown only on the main screen; loadLevelBG takes its place on the river grid, settings and score
/// screens.
/// </summary>
public UISprite mainMenuBG;
public UISprite loadLevelBG;
public UISprite title;
public UISprite Loading;

/// <summary>
/// buttonUI owns all buttons and sprites; textUI backs the single UIText font from which every text
/// instance is created.
/// </summary>
public UIToolkit buttonUI;
public UIToolkit textUI;

public AudioClip buttonSound;
/// <summary>
/// Assigned by Main through a scene lookup, or in the Inspector; onTouchHScoreBtn calls into it
/// without a null check.
/// </summary>
public HSController scoreScript;

/// <summary>
/// Runs when billingSupportedEvent fires after GoogleIAB.init; it asks for the one product in
/// skuWwClassic, and the answer arrives in onQuerySucceeded or onQueryUnsuccessfull.
/// </summary>
public void onInitialized(){
	GoogleIAB.queryInventory(skuWwClassic);
	StartCoroutine( showMessage("Speaking with Google Play"));
}

/// <summary>
/// Subscribed through a lambda that drops the error argument, so only this fixed message is shown.
/// </summary>
public void onNotInitialized(){
	StartCoroutine( showMessage("Could not initialize the store"));
}

/// <summary>
/// The same product id literal also appears in onQuerySucceeded's two loops and in the
/// purchaseProduct call, so all four places must change together.
/// </summary>
public string[] skuWwClassic = new string[1]{"torreza.whitewaterclassic.unlock"};

/// <summary>
/// Ownership is checked first: only when no purchased copy of the unlock is found does the second
/// loop look for it among the purchasable skus and start a purchase. The state test compares the
/// enum's name text with "Purchased".
/// </summary>
public void onQuerySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus){
	foreach(GooglePurchase purchase in purchases){
		if (purchase.productId == "torreza.whitewaterclassic.unlock" && purchase.purchaseState.ToString() == "Purchased"){
			StartCoroutine( showMessage("The item is currently " + purchase.purchaseState));
			// Stores the unlock in the same form Start reads, hides the store entry and closes the
			// billing session; the return keeps this call from starting a purchase of an item
			// already owned.
			PlayerPrefs.SetString("androidUnlocked", "androidIsUnlocked");
			storeBtn.hidden = true;
			storeTxt.hidden = true;
			isLocked = false;
			GoogleIAB.unbindService();
			return;
		}
	}
	foreach (GoogleSkuInfo product in skus){
		if(product.productId == "torreza.whitewaterclassic.unlock"){
			StartCoroutine( showMessage("The item is available to purchase"));
			
            // The outcome arrives later through purchaseSucceededEvent or purchaseFailedEvent,
            // handled by onPurchaseComplete and onPurchaseFailed, and the service stays bound
            // until one of them unbinds it.
            GoogleIAB.purchaseProduct("torreza.whitewaterclassic.unlock");
			
			return;
		}
	}
	// Reached when the product is neither owned nor listed as purchasable; the billing service is
	// not unbound on this path.
	StartCoroutine(showMessage("No Purchasable Items "));
}

/// <summary>
/// Shows the error text and releases the service; the next store tap starts over, because
/// onPurchasingItem calls init again.
/// </summary>
public void onQueryUnsuccessfull( string error){
	StartCoroutine(showMessage(" Failed to grab info: " + error));
	GoogleIAB.unbindService();
}

/// <summary>
/// The item argument is not read; every store tap initializes billing with the key string, which
/// starts the chain that continues in onInitialized or onNotInitialized.
/// </summary>
public void onPurchasingItem(int item){
	GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
    StartCoroutine( showMessage("Initializing Store..."));
}

/// <summary>
/// Repeats the unlock steps of the owned-purchase branch; clearing isLocked stops the screen
/// handlers from showing or hiding the store entry afterwards.
/// </summary>
public void onPurchaseComplete(){
	PlayerPrefs.SetString("androidUnlocked", "androidIsUnlocked");
	storeBtn.hidden = true;
	storeTxt.hidden = true;
	isLocked = false;
	GoogleIAB.unbindService();
}

/// <summary>
/// Only reports the failure and unbinds; isLocked and the stored flag stay as they were, so the
/// store entry remains available.
/// </summary>
public void onPurchaseFailed(){
	StartCoroutine( showMessage("Could not complete the purchase"));
	GoogleIAB.unbindService();
}
//allows for text to fade away fast, or it will stay on screen permanently
public IEnumerator showMessage(string message){
		// Both elements first snap to near-zero alpha so every message fades in from invisible,
		// even if an earlier one is still on screen. Timeline: a 0.5 s fade in, a wait until 2 s
		// after the start, then the fade out is started and both are hidden right after.
		MessageTxt.clear();
		MessageTxt.alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		MessageBox.alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		MessageBox.hidden = false;
		MessageTxt.hidden = false;
		MessageTxt.text = message;
		MessageTxt.alphaTo(0.5f, 1f, Easing.Linear.easeIn);
		MessageBox.alphaTo(0.5f, 1f, Easing.Linear.easeIn);
		// Calls can overlap: each runs its own timer on the same text and box, so the first call
		// to finish waiting hides whatever message is showing at that moment.
		yield return new WaitForSeconds(2f);
		MessageTxt.alphaTo(0.5f, 0f, Easing.Linear.easeIn);
		MessageBox.alphaTo(0.5f, 0f, Easing.Linear.easeIn);
		MessageTxt.text = " ";
		MessageBox.hidden = true;
		MessageTxt.hidden = true;
}
/// <summary>
/// Must run before any handler, because it creates every element the handlers touch and subscribes
/// the billing handlers. It ends with only the title, the main background and the main menu entries
/// visible; all other elements are created hidden.
/// </summary>
public void Start () {
	// Sets the lock state once per Start: if isLocked is false or the stored flag already reads
	// unlocked, the flag is written as unlocked and isLocked cleared; otherwise the flag is set to
	// locked. The store entry further down checks this stored flag, not isLocked.
	if (isLocked == false || PlayerPrefs.GetString("androidUnlocked") == "androidIsUnlocked"){
		PlayerPrefs.SetString("androidUnlocked", "androidIsUnlocked");
		isLocked = false;
	}else
		PlayerPrefs.SetString("androidUnlocked", "locked");
		
	
	
	GoogleIAB.setAutoVerifySignatures(true);
	GoogleIAB.enableLogging(true);
	
	// The lambdas drop the event arguments so the handlers can be parameterless; these are static
	// events, and this class never removes the handlers.
	GoogleIABManager.billingNotSupportedEvent += error => onNotInitialized();
    GoogleIABManager.billingSupportedEvent += onInitialized;
	GoogleIABManager.queryInventorySucceededEvent += onQuerySucceeded;
	GoogleIABManager.queryInventoryFailedEvent += onQueryUnsuccessfull;
	GoogleIABManager.purchaseSucceededEvent += purchase => onPurchaseComplete();
	GoogleIABManager.purchaseFailedEvent += error => onPurchaseFailed();
	
	
   //creates the text
   text = new UIText(textUI,"ImpactFont","ImpactFont_0.png");
   
   // Unlike the other texts, it is anchored from the top-left and aligned to the top.
   scoreTxt = text.addTextInstance(" ", 0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Top);
	scoreTxt.positionFromTopLeft(0.15f,0.35f);
	scoreTxt.hidden = true;
	
	// River labels and buttons form a four by three grid: the first positionFromCenter argument
	// takes one of four values (-0.25, -0.1, 0.05, 0.2) and the second one of three (-0.33, 0,
	// 0.33), with each label 0.12 before its button on the second axis, for example label -0.45
	// against button -0.33.
	river01Txt = text.addTextInstance("01",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river01Txt.positionFromCenter(-0.25f,-0.45f);
	river01Txt.hidden = true;
	
	// Created here, while its box sprite is added at the end of Start; only showMessage makes
	// either visible.
	MessageTxt = text.addTextInstance(" ",0,0,0.45f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	MessageTxt.positionFromCenter(0,0);
	MessageTxt.hidden = true;
	
	
		  // River 1 is never locked. Its face comes from showTime1: 0, which GetInt also returns
		  // for a missing key, gives the plain key button; 800 or more gives three stars; 450 to
		  // 799 two; any other value, negatives included, one star. Example: 620 fails the 800
		  // test and passes the 450 test, so two stars.
		  if (PlayerPrefs.GetInt ("showTime1") != 0){
			if (PlayerPrefs.GetInt ("showTime1") >= 800)
				river01Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime1") >= 450)
				river01Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river01Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
	     }else
			river01Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
	// Every button in Start is centerized before it is positioned, and the 30-unit highlighted
	// touch offsets widen its touch area while it is pressed.
	river01Btn.centerize();
	river01Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river01Btn.positionFromCenter(-0.25f, -0.33f);
	// The lambda drops the sender so each button maps to its own parameterless handler; the grid
	// buttons stay hidden until onTouchLoadBtn.
	river01Btn.onTouchUpInside += sender => onTouchRiver01Btn();
	river01Btn.touchDownSound = buttonSound;
	river01Btn.hidden = true;
	

	 
	river02Txt = text.addTextInstance("02",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river02Txt.positionFromCenter(-0.25f,-0.12f);
	river02Txt.hidden = true;
		
		  // Rivers 2 to 12 add a lock test: river N opens once Level is at least N-1, and a locked
		  // river gets the locked key face. Its touch handler repeats the same threshold, so
		  // tapping a locked face does nothing. Example: Level 3 opens rivers 1 to 4.
		  if (PlayerPrefs.GetInt ("Level") >= 1){  
			  if (PlayerPrefs.GetInt ("showTime2") != 0){
					if (PlayerPrefs.GetInt ("showTime2") >= 800)
						river02Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
				   else if (PlayerPrefs.GetInt ("showTime2") >= 450)
						river02Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
				   else
						river02Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
		      }else 
				river02Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
			  }else
				river02Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
		    river02Btn.centerize();
			river02Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
			river02Btn.positionFromCenter(-0.25f, 0);
			river02Btn.onTouchUpInside += sender => onTouchRiver02Btn();
			river02Btn.touchDownSound = buttonSound;
			river02Btn.hidden = true;
			
			
	river03Txt = text.addTextInstance("03",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river03Txt.positionFromCenter(-0.25f,0.21f);
	river03Txt.hidden = true;
	
		// Same pattern: river 3 needs Level 2 and takes its stars from showTime3.
		if (PlayerPrefs.GetInt ("Level") >= 2){	
		if (PlayerPrefs.GetInt ("showTime3") != 0){
			if (PlayerPrefs.GetInt ("showTime3") >= 800)
				river03Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime3") >= 450)
				river03Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river03Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
	      }else
			river03Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river03Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river03Btn.centerize();
	river03Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river03Btn.positionFromCenter(-0.25f, 0.33f);
	river03Btn.onTouchUpInside += sender => onTouchRiver03Btn();
	river03Btn.touchDownSound = buttonSound;
	river03Btn.hidden = true;
	
	river04Txt = text.addTextInstance("04",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river04Txt.positionFromCenter(-0.1f,-0.45f);
	river04Txt.hidden = true;
	
		// River 4 opens at Level 3 and starts the grid's second group of three positions.
		if (PlayerPrefs.GetInt ("Level") >= 3){
		if (PlayerPrefs.GetInt ("showTime4") != 0){
			if (PlayerPrefs.GetInt ("showTime4") >= 800)
				river04Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime4") >= 450)
				river04Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river04Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
	      }else
			river04Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river04Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river04Btn.centerize();
	river04Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river04Btn.positionFromCenter(-0.1f, -0.33f);
	river04Btn.onTouchUpInside += sender => onTouchRiver04Btn();
	river04Btn.touchDownSound = buttonSound;
	river04Btn.hidden = true;
	
	river05Txt = text.addTextInstance("05",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river05Txt.positionFromCenter(-0.1f,-0.12f);
	river05Txt.hidden = true;
	
		if (PlayerPrefs.GetInt ("Level") >= 4){
		 if (PlayerPrefs.GetInt ("showTime5") != 0){
			if (PlayerPrefs.GetInt ("showTime5") >= 800)
				river05Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime5") >= 450)
				river05Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river05Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
		 }else
			river05Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river05Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river05Btn.centerize();
	river05Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river05Btn.positionFromCenter(-0.1f, 0);
	river05Btn.onTouchUpInside += sender => onTouchRiver05Btn();
	river05Btn.touchDownSound = buttonSound;
	river05Btn.hidden = true;
	
	river06Txt = text.addTextInstance("06",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river06Txt.positionFromCenter(-0.1f,0.21f);
	river06Txt.hidden = true;
	  // River 6 needs Level 5 and reads showTime6, with the same 800 and 450 star thresholds.
	  if (PlayerPrefs.GetInt ("Level") >= 5){
		 if (PlayerPrefs.GetInt ("showTime6") != 0){
			if (PlayerPrefs.GetInt ("showTime6") >= 800)
				river06Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime6") >= 450)
				river06Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river06Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
	      }else
			river06Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river06Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river06Btn.centerize();
	river06Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river06Btn.positionFromCenter(-0.1f, 0.33f);
	river06Btn.onTouchUpInside += sender => onTouchRiver06Btn();
	river06Btn.touchDownSound = buttonSound;
	river06Btn.hidden = true;
	
	river07Txt = text.addTextInstance("07",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river07Txt.positionFromCenter(0.05f,-0.45f);
	river07Txt.hidden = true;
	
	 if (PlayerPrefs.GetInt ("Level") >= 6){
		 if (PlayerPrefs.GetInt ("showTime7") != 0){
			if (PlayerPrefs.GetInt ("showTime7") >= 800)
				river07Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime7") >= 450)
				river07Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		    else
				river07Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
		}else
			river07Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river07Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river07Btn.centerize();
	river07Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river07Btn.positionFromCenter(0.05f, -0.33f);
	river07Btn.onTouchUpInside += sender => onTouchRiver07Btn();
	river07Btn.touchDownSound = buttonSound;
	river07Btn.hidden = true;
	
	river08Txt = text.addTextInstance("08",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river08Txt.positionFromCenter(0.05f,-0.12f);
	river08Txt.hidden = true;
	
	 if (PlayerPrefs.GetInt ("Level") >= 7){
		 if (PlayerPrefs.GetInt ("showTime8") != 0){
			if (PlayerPrefs.GetInt ("showTime8") >= 800)
				river08Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime8") >= 450)
				river08Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river08Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
			}else
			river08Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river08Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river08Btn.centerize();
	river08Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river08Btn.positionFromCenter(0.05f, 0);
	river08Btn.onTouchUpInside += sender => onTouchRiver08Btn();
	river08Btn.touchDownSound = buttonSound;
	river08Btn.hidden = true;
	
	river09Txt = text.addTextInstance("09",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river09Txt.positionFromCenter(0.05f,0.21f);
	river09Txt.hidden = true;
	
	 if (PlayerPrefs.GetInt ("Level") >= 8){
		 if (PlayerPrefs.GetInt ("showTime9") != 0){
			if (PlayerPrefs.GetInt ("showTime9") >= 800)
				river09Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime9") >= 450)
				river09Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river09Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
	      }else
			river09Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
	    }else
			river09Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river09Btn.centerize();
	river09Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river09Btn.positionFromCenter(0.05f, 0.33f);
	river09Btn.onTouchUpInside += sender => onTouchRiver09Btn();
	river09Btn.touchDownSound = buttonSound;
	river09Btn.hidden = true;
	
	river10Txt = text.addTextInstance("10",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river10Txt.positionFromCenter(0.2f,-0.45f);
	river10Txt.hidden = true;
	
	 // From river 10 on the scene names already have two digits, which LoadScene's start case
	 // matches once Level reaches 9.
	 if (PlayerPrefs.GetInt ("Level") >= 9){
		 if (PlayerPrefs.GetInt ("showTime10") != 0){
			if (PlayerPrefs.GetInt ("showTime10") >= 800)
				river10Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime10") >= 450)
				river10Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river10Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
	      }else
			river10Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river10Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river10Btn.centerize();
	river10Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river10Btn.positionFromCenter(0.2f, -0.33f);
	river10Btn.onTouchUpInside += sender => onTouchRiver10Btn();
	river10Btn.touchDownSound = buttonSound;
	river10Btn.hidden = true;
	
	river11Txt = text.addTextInstance("11",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river11Txt.positionFromCenter(0.2f,-0.12f);
	river11Txt.hidden = true;
	
	 if (PlayerPrefs.GetInt ("Level") >= 10){
		 if (PlayerPrefs.GetInt ("showTime11") != 0){
			if (PlayerPrefs.GetInt ("showTime11") >= 800)
				river11Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime11") >= 450)
				river11Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river11Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
	      }else
			river11Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river11Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river11Btn.centerize();
	river11Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river11Btn.positionFromCenter(0.2f, 0);
	river11Btn.onTouchUpInside += sender => onTouchRiver11Btn();
	river11Btn.touchDownSound = buttonSound;
	river11Btn.hidden = true;

	river12Txt = text.addTextInstance("12",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	river12Txt.positionFromCenter(0.2f,0.21f);
	river12Txt.hidden = true;
	
	// The last river needs Level 11, the highest threshold this menu tests.
	if (PlayerPrefs.GetInt ("Level") >= 11){
		 if (PlayerPrefs.GetInt ("showTime12") != 0){
			if (PlayerPrefs.GetInt ("showTime12") >= 800)
				river12Btn = UIButton.create(buttonUI, "threeStarBtn.png", "threeStarBtnDwn.png",0,0,6); 
		   else if (PlayerPrefs.GetInt ("showTime12") >= 450)
				river12Btn = UIButton.create(buttonUI, "twoStarBtn.png", "twoStarBtnDwn.png",0,0,6);
		   else
				river12Btn = UIButton.create(buttonUI, "oneStarBtn.png", "oneStarBtnDwn.png",0,0,6);
	      }else
			river12Btn = UIButton.create(buttonUI, "keyBtn.png", "keyBtnDwn.png", 0,0,6);
		}else
			river12Btn = UIButton.create(buttonUI, "keyLockedBtn.png", "keyLockedBtnDwn.png", 0,0,6);
	river12Btn.centerize();
	river12Btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	river12Btn.positionFromCenter(0.2f, 0.33f);
	river12Btn.onTouchUpInside += sender => onTouchRiver12Btn();
	river12Btn.touchDownSound = buttonSound;
	river12Btn.hidden = true;
	
	// Label and blank button are placed at the same spot; both stay hidden until the river grid is
	// opened.
	hScoreTxt = text.addTextInstance("HIGH SCORES",0,0,0.4f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	hScoreTxt.positionFromCenter(0.42f,0.25f);
	hScoreTxt.hidden = true;
	
	hScoreBtn = UIButton.create(buttonUI, "blankBtn.png", "blankBtnDwn.png", 0,0,6);
	hScoreBtn.centerize();
	hScoreBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	hScoreBtn.positionFromCenter(0.42f,0.25f);
	hScoreBtn.onTouchUpInside += sender => onTouchHScoreBtn();
	hScoreBtn.touchDownSound = buttonSound;
	hScoreBtn.hidden = true;
	
    // The main menu entries are left visible, since they form the first screen.
    playTxt = text.addTextInstance("START GAME",0,0,0.4f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	playTxt.positionFromCenter(-0.2f,0);
	
	startBtn = UIButton.create(buttonUI, "blankBtn.png", "blankBtnDwn.png", 0,0,6);
	startBtn.centerize();
	startBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	startBtn.positionFromCenter(-0.2f,0);
	startBtn.onTouchUpInside += sender => onTouchStartBtn();
	startBtn.touchDownSound = buttonSound;
	
	
	loadTxt = text.addTextInstance("LOAD RIVER",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	loadTxt.positionFromCenter(-0.05f,0);
	loadTxt.hidden = true;
	
	loadBtn = UIButton.create(buttonUI, "blankBtn.png", "blankBtnDwn.png", 0,0,6);
	loadBtn.centerize();
	loadBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	loadBtn.positionFromCenter(-0.05f,0);
	loadBtn.onTouchUpInside += sender => onTouchLoadBtn();
	loadBtn.touchDownSound = buttonSound;
	loadBtn.hidden = true;
	
	// The load entry appears only once Level is at least 1, the same test that opens river 2.
	if (PlayerPrefs.GetInt ("Level") >= 1){	
	loadTxt.hidden = false;
	loadBtn.hidden = false;
	}
	
	// The store entry is created only while the stored flag is not the unlocked value; if it is
	// skipped, storeTxt and storeBtn keep their earlier values, and the handlers touch them only
	// while isLocked is true.
	if (PlayerPrefs.GetString("androidUnlocked") != "androidIsUnlocked"){
		storeTxt = text.addTextInstance("REMOVE ADS",0,0,0.45f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
		storeTxt.positionFromCenter(0.1f,0);
		
		storeBtn = UIButton.create(buttonUI, "blankBtn.png", "blankBtnDwn.png", 0,0,6);
		storeBtn.centerize();
		storeBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
		storeBtn.positionFromCenter(0.1f,0);
		storeBtn.onTouchUpInside += sender => onTouchStoreBtn();
		storeBtn.touchDownSound = buttonSound;
	}
	
	//SETTINGS stuff
	settingsTxt = text.addTextInstance("SETTINGS",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	settingsTxt.positionFromCenter(0.25f,0);
	
	settingsBtn = UIButton.create(buttonUI, "blankBtn.png", "blankBtnDwn.png", 0,0,6);
	settingsBtn.centerize();
	settingsBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	settingsBtn.positionFromCenter(0.25f,0);
	settingsBtn.onTouchUpInside += sender => onTouchSettingsBtn();
	settingsBtn.touchDownSound = buttonSound;
	
	// Shown only on the settings screen; both of its button states use the same image.
	musicCreditBtn = UIButton.create(buttonUI, "MusicBy.png", "MusicBy.png", 0,0,6);
	musicCreditBtn.centerize();
	musicCreditBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	musicCreditBtn.positionFromBottomRight(0.01f, 0.01f);
	musicCreditBtn.hidden = true;
	musicCreditBtn.onTouchUpInside += sender => onTouchMusicCreditBtn();
	musicCreditBtn.touchDownSound = buttonSound;
	
	//QUIT stuff
	quitGameTxt = text.addTextInstance("QUIT GAME",0,0,0.5f,5,Color.white,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
	quitGameTxt.positionFromCenter(0.4f,0);
	
	quitBtn = UIButton.create(buttonUI, "blankBtn.png", "blankBtnDwn.png", 0,0,6);
	quitBtn.centerize();
	quitBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	quitBtn.positionFromCenter(0.4f,0);
	quitBtn.onTouchUpInside += sender => onTouchQuitBtn();
	quitBtn.touchDownSound = buttonSound;
	
	// The background is 2% larger than the screen on each axis, so once centered it overhangs
	// every edge by 1%. loadLevelBG takes both sizes from the screen width: a 720-wide screen
	// gives 734.4 by 1008.
	mainMenuBG = buttonUI.addSprite("mainBG.png",0,0,10,true);
	mainMenuBG.setSize(Screen.width*1.02f,Screen.height*1.02f);
	mainMenuBG.positionCenter();
	
	loadLevelBG = buttonUI.addSprite("loadSceneBG.png",0,0,10,true);
	loadLevelBG.setSize(Screen.width*1.02f, Screen.width*1.4f);
	loadLevelBG.positionCenter();
	loadLevelBG.hidden = true;
	
	title = buttonUI.addSprite("Title.png",0,0,9, true);
	title.centerize();
	title.positionFromCenter(-0.43f,0);
	
	// The animation lists nine frames, some given twice in a row so those images hold for two
	// steps; LoadScene starts it.
	Loading = buttonUI.addSprite("Loading.png",0,0,0);	
	Loading.addSpriteAnimation("anim",0.15f,new string[]{
		"Loading.png",
		"Loading01.png",
		"Loading01.png",
		"Loading02.png",
		"Loading02.png",
		"Loading03.png",
		"Loading03.png", 
		"Loading.png",
		"Loading.png"});
	Loading.positionFromCenter(0,0);
	Loading.hidden = true;
	
	// Bottom-left and hidden; every sub-screen shows it, and onTouchBackBtn hides it again.
	backBtn = UIButton.create(buttonUI, "BackBtn.png", "BackBtn.png", 0,0,6);
	backBtn.centerize();
	backBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
	backBtn.positionFromBottomLeft(0.01f,0.01f);
	backBtn.onTouchUpInside += sender => onTouchBackBtn();
	backBtn.touchDownSound = buttonSound;
	backBtn.hidden = true;
	
	// Each kayak button uses its selected image as the pressed state, while a separate Selected
	// sprite at the same spot marks the saved choice.
	BlueKayak = UIButton.create(buttonUI, "blueKayak.png", "blueKayakSelected.png", 0,0,6);
	BlueKayak.centerize();
	BlueKayak.highlightedTouchOffsets = new UIEdgeOffsets(30);
	BlueKayak.positionFromCenter(0,-0.33f);
	BlueKayak.onTouchUpInside += sender => onTouchBlueKayak();
	BlueKayak.touchDownSound = buttonSound;
	BlueKayak.hidden = true;
	
	BlueKayakSelected = buttonUI.addSprite("blueKayakSelected.png",0,0,5,true);
	BlueKayakSelected.positionFromCenter(0,-0.33f);
	BlueKayakSelected.hidden = true;
	
	RedKayak = UIButton.create(buttonUI, "redKayak.png", "redKayakSelected.png", 0,0,6);
	RedKayak.centerize();
	RedKayak.highlightedTouchOffsets = new UIEdgeOffsets(30);
	RedKayak.positionFromCenter(0,0);
	RedKayak.onTouchUpInside += sender => onTouchRedKayak();
	RedKayak.touchDownSound = buttonSound;
	RedKayak.hidden = true;
	
	RedKayakSelected = buttonUI.addSprite("redKayakSelected.png",0,0,5,true);
	RedKayakSelected.positionFromCenter(0,0);
	RedKayakSelected.hidden = true;
	
	ZebraKayak = UIButton.create(buttonUI, "zebraKayak.png", "zebraKayakSelected.png", 0,0,6);
	ZebraKayak.centerize();
	ZebraKayak.highlightedTouchOffsets = new UIEdgeOffsets(30);
	ZebraKayak.positionFromCenter(0,0.33f);
	ZebraKayak.onTouchUpInside += sender => onTouchZebraKayak();
	ZebraKayak.touchDownSound = buttonSound;
	ZebraKayak.hidden = true;
	
	ZebraKayakSelected = buttonUI.addSprite("zebraKayakSelected.png",0,0,5,true);
	ZebraKayakSelected.positionFromCenter(0,0.33f);
	ZebraKayakSelected.hidden = true;
	
	
	//message box
	MessageBox = buttonUI.addSprite("NameBox.png",0,0,5,true);
	MessageBox.setSize(Screen.width,MessageBox.height);
	MessageBox.positionFromCenter(0,0);
	MessageBox.hidden = true;
}

/// <summary>
/// Start goes through LoadScene's "start" case, which picks the river after the stored Level.
/// </summary>
public void onTouchStartBtn(){
	StartCoroutine ( LoadScene ("start"));
}

/// <summary>
/// Hands the credit link to the platform with Application.OpenURL and leaves the menu as it is.
/// </summary>
public void onTouchMusicCreditBtn(){
	Application.OpenURL ("http://ccmixter.org/files/ExampleArtist/10000");
	
}

/// <summary>
/// Switches to the river grid: hides the main entries and background and shows the grid, the back
/// button and the high-score entry. The store entry is touched only while isLocked is true, because
/// Start creates it only while the stored flag reads locked.
/// </summary>
public void onTouchLoadBtn(){
	playTxt.hidden = true;
	loadTxt.hidden = true;
	if (isLocked == true)
		storeTxt.hidden = true;
	settingsTxt.hidden = true;
	quitGameTxt.hidden = true;
	
	startBtn.hidden = true;
	loadBtn.hidden = true;
	if (isLocked == true)
		storeBtn.hidden = true;
	settingsBtn.hidden = true;
	quitBtn.hidden = true;
	
	// The title is not hidden, so it stays above the grid on loadLevelBG.
	mainMenuBG.hidden = true;
	loadLevelBG.hidden = false;
	backBtn.hidden = false;
	hScoreBtn.hidden = false;
	hScoreTxt.hidden = false;
	
	river01Txt.hidden = false;
	river02Txt.hidden = false;
	river03Txt.hidden = false;
	river04Txt.hidden = false;
	river05Txt.hidden = false;
	river06Txt.hidden = false;
	river07Txt.hidden = false;
	river08Txt.hidden = false;
	river09Txt.hidden = false;
	river10Txt.hidden = false;
	river11Txt.hidden = false;
	river12Txt.hidden = false;
	
	river01Btn.hidden = false;
	river02Btn.hidden = false;
	river03Btn.hidden = false;
	river04Btn.hidden = false;
	river05Btn.hidden = false;
	river06Btn.hidden = false;
	river07Btn.hidden = false;
	river08Btn.hidden = false;
	river09Btn.hidden = false;
	river10Btn.hidden = false;
	river11Btn.hidden = false;
	river12Btn.hidden = false;
	
}

public void onTouchStoreBtn(){
	onPurchasingItem(0);
}

/// <summary>
/// Replaces the grid with scoreTxt while loadLevelBG stays visible. getScores runs as a coroutine
/// owned by this object, so it stops if this object is disabled or destroyed; scoreScript must be
/// set first or the call throws.
/// </summary>
public void onTouchHScoreBtn(){
	backBtn.hidden = false;
	hScoreBtn.hidden = true;
	hScoreTxt.hidden = true;
	
	river01Txt.hidden = true;
	river02Txt.hidden = true;
	river03Txt.hidden = true;
	river04Txt.hidden = true;
	river05Txt.hidden = true;
	river06Txt.hidden = true;
	river07Txt.hidden = true;
	river08Txt.hidden = true;
	river09Txt.hidden = true;
	river10Txt.hidden = true;
	river11Txt.hidden = true;
	river12Txt.hidden = true;
	
	river01Btn.hidden = true;
	river02Btn.hidden = true;
	river03Btn.hidden = true;
	river04Btn.hidden = true;
	river05Btn.hidden = true;
	river06Btn.hidden = true;
	river07Btn.hidden = true;
	river08Btn.hidden = true;
	river09Btn.hidden = true;
	river10Btn.hidden = true;
	river11Btn.hidden = true;
	river12Btn.hidden = true;
	
	scoreTxt.hidden = false;
	StartCoroutine( scoreScript.getScores());
	
}

/// <summary>
/// Opens the kayak picker: a stored kayak of 1 marks blue, 2 marks red, and any other value,
/// including 0 when nothing has been chosen yet, marks zebra.
/// </summary>
public void onTouchSettingsBtn(){
	playTxt.hidden = true;
	loadTxt.hidden = true;
	if (isLocked == true)
		storeTxt.hidden = true;
	settingsTxt.hidden = true;
	quitGameTxt.hidden = true;
	
	startBtn.hidden = true;
	loadBtn.hidden = true;
	if (isLocked == true)
		storeBtn.hidden = true;
	settingsBtn.hidden = true;
	quitBtn.hidden = true;
	
	mainMenuBG.hidden = true;
	musicCreditBtn.hidden = false;
	loadLevelBG.hidden = false;
	backBtn.hidden = false;
	
	if (PlayerPrefs.GetInt ("kayak") == 1){
		ZebraKayakSelected.hidden = true;
		RedKayakSelected.hidden = true;
		BlueKayakSelected.hidden = false;
	}else if (PlayerPrefs.GetInt ("kayak") == 2){
		ZebraKayakSelected.hidden = true;
		RedKayakSelected.hidden = false;
		BlueKayakSelected.hidden = true;
	}else{
		ZebraKayakSelected.hidden = false;
		RedKayakSelected.hidden = true;
		BlueKayakSelected.hidden = true;
	}
	
	BlueKayak.hidden = false;
	RedKayak.hidden = false;
	ZebraKayak.hidden = false;
	musicCreditBtn.hidden = false;
}
/// <summary>
/// Application.Quit has no effect when running in the editor.
/// </summary>
public void onTouchQuitBtn(){
	Application.Quit();
}
/// <summary>
/// Works out the open screen from visibility, checked in order: river grid (river01Txt shown),
/// settings (BlueKayak shown), scores (scoreTxt shown); if none is shown, nothing happens. The
/// score screen reaches the third branch because onTouchHScoreBtn hides the river grid. Each branch
/// rebuilds the same main menu, checking Level again for the load entry and isLocked for the store
/// entry.
/// </summary>
public void onTouchBackBtn(){
	if(river01Txt.hidden == false){
		river01Txt.hidden = true;
		river02Txt.hidden = true;
		river03Txt.hidden = true;
		river04Txt.hidden = true;
		river05Txt.hidden = true;
		river06Txt.hidden = true;
		river07Txt.hidden = true;
		river08Txt.hidden = true;
		river09Txt.hidden = true;
		river10Txt.hidden = true;
		river11Txt.hidden = true;
		river12Txt.hidden = true;
		
		river01Btn.hidden = true;
		river02Btn.hidden = true;
		river03Btn.hidden = true;
		river04Btn.hidden = true;
		river05Btn.hidden = true;
		river06Btn.hidden = true;
		river07Btn.hidden = true;
		river08Btn.hidden = true;
		river09Btn.hidden = true;
		river10Btn.hidden = true;
		river11Btn.hidden = true;
		river12Btn.hidden = true;
		backBtn.hidden = true;
		loadLevelBG.hidden = true;
		hScoreBtn.hidden = true;
		hScoreTxt.hidden = true;
	
		playTxt.hidden = false;
		settingsTxt.hidden = false;
		quitGameTxt.hidden = false;
	
		if (PlayerPrefs.GetInt ("Level") >= 1){	
			loadTxt.hidden = false;
			loadBtn.hidden = false;
		}
	
		startBtn.hidden = false;
		if (isLocked == true){
			storeTxt.hidden = false;
			storeBtn.hidden = false;
		}
		settingsBtn.hidden = false;
		quitBtn.hidden = false;
		title.hidden = false;
		mainMenuBG.hidden = false;
	}else if (BlueKayak.hidden == false){
		loadLevelBG.hidden = true;
		backBtn.hidden = true;
		
		ZebraKayakSelected.hidden = true;
		RedKayakSelected.hidden = true;
		BlueKayakSelected.hidden = true;
		
		BlueKayak.hidden = true;
		RedKayak.hidden = true;
		ZebraKayak.hidden = true;
		
		musicCreditBtn.hidden = true;
		
		playTxt.hidden = false;
		settingsTxt.hidden = false;
		quitGameTxt.hidden = false;
	
		if (PlayerPrefs.GetInt ("Level") >= 1){	
			loadTxt.hidden = false;
			loadBtn.hidden = false;
		}
	
		startBtn.hidden = false;
		if (isLocked == true){
			storeTxt.hidden = false;
			storeBtn.hidden = false; 
		}
		settingsBtn.hidden = false;
		quitBtn.hidden = false;
		title.hidden = false;
		mainMenuBG.hidden = false;
	}else if (scoreTxt.hidden == false){
		scoreTxt.hidden = true;
		// Clearing the text means scoreTxt starts empty the next time the score screen opens.
		scoreTxt.clear();
		loadLevelBG.hidden = true;
		backBtn.hidden = true;
		
		playTxt.hidden = false;
		settingsTxt.hidden = false;
		quitGameTxt.hidden = false;
	
		if (PlayerPrefs.GetInt ("Level") >= 1){	
			loadTxt.hidden = false;
			loadBtn.hidden = false;
		}
	
		startBtn.hidden = false;
		if (isLocked == true){
			storeTxt.hidden = false;
			storeBtn.hidden = false;
		}
		
		settingsBtn.hidden = false;
		quitBtn.hidden = false;
		title.hidden = false;
		mainMenuBG.hidden = false;
	}
}



/// <summary>
/// Hides every menu, grid and score entry, starts the loading animation and yields until the async
/// scene load finishes, so the loading sprite stays up the whole time. A "start" argument is turned
/// into a scene name from Level; any other argument is loaded by that exact name.
/// </summary>
public IEnumerator LoadScene (string scene){
   Loading.hidden = false;
   Loading.playSpriteAnimation("anim",5);
	playTxt.hidden = true;
	loadTxt.hidden = true;
	if (isLocked == true){
		storeTxt.hidden = true;
		storeBtn.hidden = true;
	}
	settingsTxt.hidden = true;
	quitGameTxt.hidden = true;
	
	startBtn.hidden = true;
	loadBtn.hidden = true;

	settingsBtn.hidden = true;
	quitBtn.hidden = true;
	backBtn.hidden = true;
	
	river01Txt.hidden = true;
	river02Txt.hidden = true;
	river03Txt.hidden = true;
	river04Txt.hidden = true;
	river05Txt.hidden = true;
	river06Txt.hidden = true;
	river07Txt.hidden = true;
	river08Txt.hidden = true;
	river09Txt.hidden = true;
	river10Txt.hidden = true;
	river11Txt.hidden = true;
	river12Txt.hidden = true;
	
	river01Btn.hidden = true;
	river02Btn.hidden = true;
	river03Btn.hidden = true;
	river04Btn.hidden = true;
	river05Btn.hidden = true;
	river06Btn.hidden = true;
	river07Btn.hidden = true;
	river08Btn.hidden = true;
	river09Btn.hidden = true;
	river10Btn.hidden = true;
	river11Btn.hidden = true;
	river12Btn.hidden = true;
	
	hScoreBtn.hidden = true;
	hScoreTxt.hidden = true;

	// Below Level 9 the next river number is one digit and gets a 0 prefix, so Level 3 loads
	// Scene04; from Level 9 on it is appended as is, so Level 9 loads Scene10.
	if (PlayerPrefs.GetInt("Level") < 9){
	 if (scene == "start"){
		yield return Application.LoadLevelAsync("Scene0" + (PlayerPrefs.GetInt("Level") + 1));
		// Logs the Level value, not the name of the scene that was loaded.
		Debug.Log ("loading" + PlayerPrefs.GetInt("Level"));
	 }else{
		yield return Application.LoadLevelAsync(scene);
		Debug.Log ("loading" + PlayerPrefs.GetInt("Level"));}
	}
	else{ 
		if (scene == "start"){
		yield return Application.LoadLevelAsync("Scene" + (PlayerPrefs.GetInt("Level") + 1));
		Debug.Log ("loading" + PlayerPrefs.GetInt("Level"));
	  }else{
		yield return Application.LoadLevelAsync(scene);
		Debug.Log ("loading" + PlayerPrefs.GetInt("Level"));}
	}
		

}

/// <summary>
/// River 1 has no Level test; the handlers for rivers 2 to 12 repeat the unlock thresholds used in
/// Start.
/// </summary>
public void onTouchRiver01Btn(){
	StartCoroutine(LoadScene("Scene01"));
	
}
public void onTouchRiver02Btn(){
	if (PlayerPrefs.GetInt("Level") >= 1)
		StartCoroutine(LoadScene("Scene02"));
}
public void onTouchRiver03Btn(){
	if (PlayerPrefs.GetInt("Level") >= 2)
		StartCoroutine(LoadScene("Scene03"));
}
public void onTouchRiver04Btn(){
	if (PlayerPrefs.GetInt("Level") >= 3)
		StartCoroutine(LoadScene("Scene04"));
}
public void onTouchRiver05Btn(){
	if (PlayerPrefs.GetInt("Level") >= 4)
		StartCoroutine(LoadScene("Scene05"));
}

public void onTouchRiver06Btn(){
	if (PlayerPrefs.GetInt("Level") >= 5)
		StartCoroutine(LoadScene("Scene06"));
}
public void onTouchRiver07Btn(){
	if (PlayerPrefs.GetInt("Level") >= 6)
		StartCoroutine(LoadScene("Scene07"));
}
public void onTouchRiver08Btn(){
	if (PlayerPrefs.GetInt("Level") >= 7)
		StartCoroutine(LoadScene("Scene08"));
}
public void onTouchRiver09Btn(){
	if (PlayerPrefs.GetInt("Level") >= 8)
		StartCoroutine(LoadScene("Scene09"));
}
public void onTouchRiver10Btn(){
	if (PlayerPrefs.GetInt("Level") >= 9)
		StartCoroutine(LoadScene("Scene10"));
}
public void onTouchRiver11Btn(){
if (PlayerPrefs.GetInt("Level") >= 10)
	   StartCoroutine(LoadScene("Scene11"));
}
public void onTouchRiver12Btn(){
	if (PlayerPrefs.GetInt("Level") >= 11)
		StartCoroutine(LoadScene("Scene12"));
}
/// <summary>
/// Each kayak handler shows only its own marker and saves at once with PlayerPrefs.Save: 1 blue, 2
/// red, 3 zebra. The settings screen reads any value other than 1 or 2 as zebra.
/// </summary>
public void onTouchBlueKayak(){
	BlueKayakSelected.hidden = false;
	RedKayakSelected.hidden = true;
	ZebraKayakSelected.hidden = true;
	PlayerPrefs.SetInt ("kayak",1);
	PlayerPrefs.Save ();
}
public void onTouchRedKayak(){
	RedKayakSelected.hidden = false;
	BlueKayakSelected.hidden = true;
	ZebraKayakSelected.hidden = true;
	PlayerPrefs.SetInt ("kayak",2);
	PlayerPrefs.Save ();
}
public void onTouchZebraKayak(){
	ZebraKayakSelected.hidden = false;
	RedKayakSelected.hidden = true;
	BlueKayakSelected.hidden = true;
	PlayerPrefs.SetInt ("kayak",3);
	PlayerPrefs.Save ();
}

/// <summary>
/// Stores the first active HSController found in the scene for onTouchHScoreBtn; if none is found,
/// the result is null.
/// </summary>
public void Main () {
    scoreScript = FindObjectOfType(typeof(HSController)) as HSController;
	
}
}
