/*
 * Drives the end-of-level screen. Initialize saves the score and goal count, shows medals
 * according to goals scored, and polls every 0.3 s until a screen capture from SaveScreenshot is
 * ready, then shows it as a thumbnail. The captured texture tex is also passed by Share to the
 * Android share intent, along with a localized message. Initialize relies on the UI references
 * that Start looks up, so Start must run first. Buttons and Escape lead to retry, next level or
 * the menu, and each logs an analytics event.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
		/// <summary>
		/// Set in Awake so other scripts can reach this screen; a later instance overwrites it.
		/// </summary>
		public static GameOver Instance;

		private int score;
		private Sprite finalScreenshot;
		private Image miniScreenshot;
		private GameObject bronzeMedal, silverMedal, trophy;
		private Text finalScoreText, levelName;
		private Animation gameOverAnimation;
		private GameObject buttonNextLevel;

		public AudioClip applauseSound, boooSound;

		private GameObject panelTuto;
		void Awake ()
		{
				Instance = this;
		}

		void Start ()
		{
				panelTuto = GameObject.Find ("Panel Tuto");

				gameOverAnimation = GetComponent<Animation> ();

				bronzeMedal = GameObject.Find ("Medal Bronze");		
				silverMedal = GameObject.Find ("Medal Silver");		
				trophy = GameObject.Find ("Trophy");		

				// GameObject.Find only returns active objects, so these must be active when Start
				// runs; they are hidden here and re-shown by DisplayAward.
				bronzeMedal.SetActive (false);
				silverMedal.SetActive (false);
				trophy.SetActive (false);


				finalScoreText = GameObject.Find ("Final Score Displayer").GetComponent<Text> ();		
				levelName = GameObject.Find ("Level Name").GetComponent<Text> ();		

				buttonNextLevel = GameObject.Find ("Button Next Level");
				miniScreenshot = GameObject.Find ("Mini Screenshot").GetComponent<Image> ();
		}

		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						BackToMenuSelector ();
				}
		}
		/// <summary>
		/// Called every 0.3 s by Initialize. Once ScreenshotReady is set, it stops its own
		/// repetition and builds the thumbnail from tex, so the thumbnail appears only after a
		/// capture has finished.
		/// </summary>
		public void UpdateMiniatureScreenshot ()	
		{
				if (ScreenshotReady) {
						CancelInvoke ("UpdateMiniatureScreenshot");
						UpdateMiniScreenshot ();
				}
		}

		public void Initialize ()
		{	
				levelName.text = "Level " + LevelManager.Instance.CurrentLevel.id;

				// With no goals scored, the score is forced to 0 before it is saved.
				if (Goal.Instance.goalsScored < 1) {
						GameManager.Instance.SetScore (0);
				}
				GameManager.Instance.GameOver ();


				// The score and the goal count (saved as stars) are both stored under the current
				// level id.
				UserProgression.SaveScoreForLevel (0, LevelManager.Instance.CurrentLevel.id, GameManager.Instance.CurrentScore);
				UserProgression.SaveStarsForLevel (0, LevelManager.Instance.CurrentLevel.id, Goal.Instance.goalsScored);

				// Centres the panel on the camera's x/y so it covers the current view, with z
				// fixed at 0.
				gameObject.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 0);

				DisplayAward ();
				UpdateFinalScore ();
				InvokeRepeating ("UpdateMiniatureScreenshot", 0, 0.3f);
		
				if (panelTuto != null && panelTuto.activeSelf) {
						panelTuto.SetActive (false);		
				}

				gameOverAnimation.Play ();
			
				GoogleAnalytics.Client.SendEventHit ("Game", "End", "Goals Scored",Goal.Instance.goalsScored);
		}

		public void QuickRetry ()
		{
				LevelManager.Instance.LoadLevelById (LevelManager.Instance.CurrentLevel.id);
				GoogleAnalytics.Client.SendEventHit ("Game", "End", "Quick Retry",LevelManager.Instance.CurrentLevel.id);
		}

		/// <summary>
		/// Unlike QuickRetry, this also counts the retry and logs before loading rather than after.
		/// </summary>
		public void Retry ()
		{
				PromoManager.Instance.IncrementRetries ();
				GoogleAnalytics.Client.SendEventHit ("Game", "Start", "Retry",LevelManager.Instance.CurrentLevel.id);
				LevelManager.Instance.LoadLevelById (LevelManager.Instance.CurrentLevel.id);
		}

		public void BackToMenuSelector ()
		{
				GoogleAnalytics.Client.SendEventHit ("Game", "End", "Back",LevelManager.Instance.CurrentLevel.id);
				Application.LoadLevel ("Menu");
		}



		private void UpdateMiniScreenshot ()
		{
				// Wraps the whole captured texture in a sprite pivoted at its centre; tex is set
				// whenever ScreenshotReady is true.
				finalScreenshot = Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
				miniScreenshot.sprite = finalScreenshot;
		}

		public void Share ()
		{
				score = GameManager.Instance.CurrentScore;
				// A French system language gets the French message and any other language gets
				// English; tex is attached as the image.
				if (Application.systemLanguage == SystemLanguage.French) {
						AndroidSocialGate.StartShareIntent (GameConstants.Instance.GameName, "Je viens de faire " + score + " sur " +
								GameConstants.Instance.GameName +
								", essaye de battre ça ! " + GameConstants.Instance.Get8secUrl, tex, "");
				} else {
						AndroidSocialGate.StartShareIntent (GameConstants.Instance.GameName, "I just scored " + score + " in " +
								GameConstants.Instance.GameName +
								", try to beat this! " + GameConstants.Instance.Get8secUrl, tex, "");
				}

				GoogleAnalytics.Client.SendEventHit ("Share", "Score", System.String.Empty,score);
		}

		public void NextLevel ()
		{
				LevelManager.Instance.NextLevel ();
				GoogleAnalytics.Client.SendEventHit ("Game", "Level", "Next", LevelManager.Instance.CurrentLevel.id);
		}

		private void DisplayAward ()
		{
				// Example: 0 goals hides the next-level button and plays the boo; 2 goals shows
				// bronze and silver, unlocks level id + 1 and plays applause.
				if (Goal.Instance.goalsScored < 1)
				{
						buttonNextLevel.SetActive(false);
						SoundManager.Instance.Play(boooSound);
				}

				if (Goal.Instance.goalsScored >= 1) {
						bronzeMedal.SetActive (true);
				} 

				if (Goal.Instance.goalsScored >= 2) {
						silverMedal.SetActive (true);
				}

				if (Goal.Instance.goalsScored >= 3) {
						trophy.SetActive (true);
				}

				
				if (Goal.Instance.goalsScored >= 1) {
						UserProgression.UnlockLevel(0, LevelManager.Instance.CurrentLevel.id + 1);

						SoundManager.Instance.Play(applauseSound);
				}
		}

		private void UpdateFinalScore ()
		{			           
				finalScoreText.text = GameManager.Instance.CurrentScore.ToString ();
		}

		public void TakeScreenshot ()
		{
				GetScreenshot ();
		}

		/// <summary>
		/// Starts the same capture coroutine as GetScreenshot.
		/// </summary>
		public void Action ()
		{
				StartCoroutine (SaveScreenshot ());
		}

		private void OnScreenShotReady ()
		{
				ScreenshotReady = true;
		}

		private void OnImageSaved (UM_ImageSaveResult result)
		{
				if (result.IsSucceeded) {					
						Debug.Log ("Screenshot Saved");
				} else {					
						Debug.LogError ("Screenshot saving failed");
				}							
				// The HUD is shown again whether or not the save succeeded.
				UIGameplayController.Instance.ShowHUD ();
		}

		public Texture2D tex;
		/// <summary>
		/// Only ever set to true, so once a capture completes, later polling stops at its first
		/// tick.
		/// </summary>
		private bool ScreenshotReady;

		public void GetScreenshot ()
		{						
				StartCoroutine (SaveScreenshot ());
		}
				
		IEnumerator SaveScreenshot ()
		{								
				// ReadPixels must read a fully rendered frame, so the capture waits for the end of
				// the frame.
				yield return new WaitForEndOfFrame ();
				int width = Screen.width;
				int height = Screen.height;
				
				// A new full-screen RGB texture without mipmaps is made per capture; Apply then
				// uploads the read pixels so the sprite can show them.
				tex = new Texture2D (width, height, TextureFormat.RGB24, false);
			
				// Read screen contents into the texture
				tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
				tex.Apply ();

				OnScreenShotReady ();
		}
}
