/*
 * Shows the player's health and score on TextMeshes and ends the round. At Start it subscribes
 * PlayerScoreCalculate to the Coin_Tick event of each CoinScript in the scene, so collected coins
 * add to addScore. Each frame it redraws the text and sets the clear score for the current
 * levelWon value, from 40 for Level1 to 80 for Level5. Once the score reaches that value, it calls
 * SetGameOverWithCrash(1) on the object tagged GamePlay. If health drops to zero or below first,
 * it calls SetGameOverWithCrash(0) instead, and on Android an interstitial ad is shown at the end.
 * AddjustCurrentHealth subtracts damage and keeps health within its range.
 */
using UnityEngine;

public class UIElements : MonoBehaviour {

	public TextMesh pHealth;
	public TextMesh pScore;

	

	public int maxHealth = 100;
	public int curHealth = 100;

	int addScore = 0;
	/// <summary>
	/// Whichever game-over path fires first sets this flag. The win checks and the health check
	/// both require it to be false, so the round ends only once.
	/// </summary>
	bool isHealthFinished = false;
	/// <summary>
	/// The score text is built before the switch assigns this value, so the very first frame shows
	/// a target of 0.
	/// </summary>
	int levelClearScore;
	
	public LevelWon levelWon;
	/// <summary>
	/// There is one flag per outcome, and each is set after its ad so that the interstitial shows
	/// at most once for that outcome.
	/// </summary>
	bool adsCheck1;
	bool adsCheck2;
	bool adsCheck3;
	bool adsCheck4;
	bool adsCheck5;
	bool adsCheck;
	void Awake(){
		
		MoPubAds.hideBanner();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	// Use this for initialization
	void Start () {
		 adsCheck1 = false;
		 adsCheck2 = false;
		 adsCheck3 = false;
		 adsCheck4 = false;
		 adsCheck5 = false;
		 adsCheck = false;
		// Only coins that exist when Start runs are subscribed here.
		foreach (CoinScript coin in FindObjectsOfType (typeof(CoinScript)))
			coin.Coin_Tick += PlayerScoreCalculate;
	}
	
	// Update is called once per frame
	void Update () {
		pHealth.text = curHealth.ToString();
		pScore.text = addScore.ToString()+"/"+levelClearScore;
		// For example, Level3 sets the target to 60, and a coin total of 60 or more ends the round
		// with a win.
		switch (levelWon){
		case LevelWon.Level1:
			levelClearScore = 40;
			if (addScore >= 40 && !isHealthFinished){		
				
				GameObject gp = GameObject.FindGameObjectWithTag("GamePlay");
				GamePlayScript gs = gp.GetComponent<GamePlayScript>();
				// The win paths pass 1 and the health path passes 0.
				gs.SetGameOverWithCrash(1);
				isHealthFinished = true;
				
				if(!adsCheck1){
					if(Application.platform == RuntimePlatform.Android){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						print("*** Chartboost Interstitial() Called" + "  " );
					}
					adsCheck1 = true;
				}
			}
			break;
		case LevelWon.Level2:
			levelClearScore = 50;
			if (addScore >= 50 && !isHealthFinished){		
				
				GameObject gp = GameObject.FindGameObjectWithTag("GamePlay");
				GamePlayScript gs = gp.GetComponent<GamePlayScript>();
				gs.SetGameOverWithCrash(1);
				isHealthFinished = true;
				
				if(!adsCheck2){
					if(Application.platform == RuntimePlatform.Android){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						print("*** Chartboost Interstitial() Called" + "  " );
					}
					adsCheck2 = true;
				}
			}
			break;
		case LevelWon.Level3:
			levelClearScore = 60;
			if (addScore >= 60 && !isHealthFinished){		
				
				GameObject gp = GameObject.FindGameObjectWithTag("GamePlay");
				GamePlayScript gs = gp.GetComponent<GamePlayScript>();
				gs.SetGameOverWithCrash(1);
				isHealthFinished = true;
				
				if(!adsCheck3){
					if(Application.platform == RuntimePlatform.Android){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						print("*** Chartboost Interstitial() Called" + "  " );
					}
					adsCheck3 = true;
				}
			}
			break;
		case LevelWon.Level4:
			levelClearScore = 70;
			if (addScore >= 70 && !isHealthFinished){		
				
				GameObject gp = GameObject.FindGameObjectWithTag("GamePlay");
				GamePlayScript gs = gp.GetComponent<GamePlayScript>();
				gs.SetGameOverWithCrash(1);
				isHealthFinished = true;
				
				if(!adsCheck4){
					if(Application.platform == RuntimePlatform.Android){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						print("*** Chartboost Interstitial() Called" + "  " );
					}
					adsCheck4 = true;
				}
			}
			break;
		case LevelWon.Level5:
			levelClearScore = 80;
			if (addScore >= 80 && !isHealthFinished){		
				
				GameObject gp = GameObject.FindGameObjectWithTag("GamePlay");
				GamePlayScript gs = gp.GetComponent<GamePlayScript>();
				gs.SetGameOverWithCrash(1);
				isHealthFinished = true;
				
				if(!adsCheck5){
					if(Application.platform == RuntimePlatform.Android){
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						print("*** Chartboost Interstitial() Called" + "  " );
					}
					adsCheck5 = true;
				}
			}
			break;
		default:
			break;
		}
		
		
		// This check runs after the switch in the same frame. If the score target is met and
		// health is zero in that frame, the round counts as a win, because isHealthFinished is
		// already set.
		if (curHealth <= 0 && !isHealthFinished){	
			
			
			
			GameObject gp = GameObject.FindGameObjectWithTag("GamePlay");
			GamePlayScript gs = gp.GetComponent<GamePlayScript>();
			gs.SetGameOverWithCrash(0);
			isHealthFinished = true;
			
			if(!adsCheck){
				if(Application.platform == RuntimePlatform.Android){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					print("*** Chartboost Interstitial() Called" + "  " );
				}
				adsCheck = true;
			}
		}
	
		
	}
	
	
	/// <summary>
	/// Handles Coin_Tick and adds the coin's value to the score with no upper limit.
	/// </summary>
	public void PlayerScoreCalculate(int a){
		addScore += a;
	}
	/// <summary>
	/// A positive adj lowers health and a negative one raises it, and the result is clamped to the
	/// range 0 to maxHealth. For example, 100 minus 30 gives 70, and 100 minus 120 gives 0.
	/// </summary>
	public void AddjustCurrentHealth(int adj) {
		Debug.Log("in the health");
		curHealth -= adj;
		
		if (curHealth < 0) {
			curHealth = 0;
		}
		if (curHealth > maxHealth) {
			curHealth = maxHealth;
		}
		if (maxHealth < 1) {
			maxHealth = 1;
		}
	}
	
	public enum LevelWon{
		Level1,
		Level2,
		Level3,
		Level4,
		Level5
	}
}
