/*
 * Drives a live match view one frame at a time. Each frame it reads the current match from
 * sm.match and refreshes the score, aggregate, penalty and clock panels. It then picks a
 * simulation speed from the pause, intro, highlight and debug flags, advances the shared
 * simulation time and calls match.update. After that it refreshes the commentary bar, the referee
 * and physio figures, the ball's position, spin and holder, the TV camera target and field of
 * view, and the goal nets. Fields such as time, timeScale, deltaTime, liveTime and ballPos are
 * written early in Update and read later in the same call, so the order of the steps matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Apple.ReplayKit;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Enums;
using Random = System.Random;

namespace cyberio
{
	public partial class SeController : MonoBehaviour
	{
		private void Update()
		{
			// A left click while the match controls are shown is treated as a point test under the
			// UI camera (zero ray direction). If it hits no 2D collider, the controls are hidden
			// and the pause state is toggled.
			if (matchControlsShown && Input.GetMouseButtonDown(0))
			{
				RaycastHit2D[] hits = Physics2D.RaycastAll(MatchCameraController.instance.UICamera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if (hits.Length == 0)
				{
					SetMatchControlsVisible(false);
					if (matchPaused)
					{
						UnPauseGame();
					}
					else
					{
						PauseGame();
					}
				}
			}
			// UnityDeltaTime keeps the unscaled frame time. The stats refresh, intro delay,
			// commentary flash and view-time counters all use it, so they run at real speed
			// whatever the match speed is.
			UnityDeltaTime = Time.deltaTime;
			match = sm.match;
			debugPrint();
			if (generatedSettings)
			{
				UpdateRuntimeVars();
			}
			// While paused, weather effects keep running at normal speed only if match.time is
			// still zero, and are frozen otherwise. When not paused, the speed is set further down
			// to the chosen timeScale.
			if (matchPaused)
			{
				if (match.time == 0f)
				{
					weatherController.SetWeatherEffectSpeed(1f);
				}
				else
				{
					weatherController.SetWeatherEffectSpeed(0f);
				}
			}
			if (match.engineState == (int)engineTypes.HALFTIME)
			{
				match.halfTimeRun = true;
			}
			// Nothing in this method clears shootout, so once it is set the score panel stays in
			// penalty mode for the rest of the match.
			if (CheckForShootout(match.engineState))
			{
				shootout = true;
				matchOverlay.transform.Find("MatchDayTopPanel/ScorePanel/pen").gameObject.SetActive(true);
			}
			if (!shootout)
			{
				int homeScore = match.matchStats.teams["home"].score;
				int awayScore = match.matchStats.teams["away"].score;
				homeScoreText.text = homeScore.ToString();
				awayScoreText.text = awayScore.ToString();
				homeScoreOverviewText.text = homeScore.ToString();
				awayScoreOverviewText.text = awayScore.ToString();
				// In a second leg the current home side played away in the first leg, so its
				// aggregate adds leg1AwayScore. Example: leg 1 ended 2-1 and this leg stands at
				// 1-0, giving home 1+1=2 and away 2+0=2, shown as "( 2 - 2 )".
				if (match.fixtureInfo.isLeg2)
				{
					string aggregateText = "( " + (match.fixtureInfo.leg1AwayScore + homeScore).ToString() + " - " + (match.fixtureInfo.leg1HomeScore + awayScore).ToString() + " )";
					topPanel.transform.Find("ScorePanel/agg/aggregatescore").GetComponent<Text>().text = aggregateText;
					overviewScreen.transform.Find("Goalscorers/Score/ScorePanel/agg/aggregatescore").GetComponent<Text>().text = aggregateText;
				}
			}
			else
			{
				string penaltyText = "( " + match.matchStats.teams["home"].shootout.ToString() + " - " + match.matchStats.teams["away"].shootout.ToString() + " )";
				topPanel.transform.Find("ScorePanel/pen/PenScore").GetComponent<Text>().text = penaltyText;
				overviewScreen.transform.Find("Goalscorers/Score/ScorePanel/pen/PenScore").GetComponent<Text>().text = penaltyText;
			}
			Text timeText = topPanel.transform.Find("ScorePanel/Time").GetComponent<Text>();
			float matchTime = match.simTimeToMatchTime(time);
			TimeSpan timeSpan = TimeSpan.FromSeconds(matchTime);
			// Minutes are Hours*60+Minutes, so the clock keeps counting past an hour instead of
			// wrapping. Example: matchTime 4503 s gives 1 h 15 m 3 s, shown as "75:03".
			string timeString = $"{timeSpan.Hours * 60 + timeSpan.Minutes:D1}:{timeSpan.Seconds:D2}";
			// Until a kickoff or play state is seen, the clock shows 0:00. The first time one is
			// seen, the saved MatchView preference, if any, replaces the current view.
			if (!matchStarted)
			{
				timeString = $"{0:D1}:{0:D2}";
				if (match.engineState == (int)engineTypes.KICKOFF || match.prevEngineState == (int)engineTypes.KICKOFF || match.engineState == (int)engineTypes.PLAY)
				{
					matchStarted = true;
					if (PlayerPrefs.HasKey("MatchView"))
					{
						currentView = (MatchView)PlayerPrefs.GetInt("MatchView");
					}
				}
			}
			// After the match finishes, the clock is swapped for the full-time label; the
			// activeSelf check means the swap happens once. Otherwise the clock text is left
			// unchanged during the shootout whistle and full time.
			if (matchFinished)
			{
				if (topPanel.transform.Find("ScorePanel/Time").gameObject.activeSelf)
				{
					topPanel.transform.Find("ScorePanel/Time").gameObject.SetActive(false);
					topPanel.transform.Find("ScorePanel/FullTimeString").gameObject.SetActive(true);
				}
			}
			else if (match.engineState != (int)engineTypes.SHOOTOUT_WHISTLE && match.engineState != (int)engineTypes.FULLTIME)
			{
				timeText.text = timeString;
			}
			// Once extra time has begun the "et" label shows, and the extra half-time label at extra time's break.
			bool extraBreak = match.engineState == (int)engineTypes.HALFTIME && matchTime > 5400f;
			topPanel.transform.Find("ScorePanel/ExtraTimeString").gameObject.SetActive(match.half > 1 && !extraBreak);
			topPanel.transform.Find("ScorePanel/ExtraHalfTimeString").gameObject.SetActive(extraBreak);
			// Stats refresh at most once per half-second of real time. The counter is reset to
			// zero rather than reduced, so any time past 0.5 s is dropped.
			timeSinceLastStatsUpdate += UnityDeltaTime;
			if (timeSinceLastStatsUpdate > 0.5f)
			{
				updateMatchStats();
				UpdatePlayerStats();
				timeSinceLastStatsUpdate = 0f;
			}
			deltaTime = UnityDeltaTime;
			// Speed selection starts at 1. The intro runs at 7x until delayT passes 1, which takes
			// about startDelayTime real seconds; after that the saved camera angle, if any, is
			// restored.
			timeScale = 1f;
			if (Game.debugFast2DPitchEngine)
			{
				timeScale = 250f;
			}
			if (introDelay)
			{
				timeScale = 7f;
				delayT += UnityDeltaTime / startDelayTime;
				if (delayT > 1f)
				{
					introDelay = false;
					if (PlayerPrefs.HasKey("MatchCameraAngle"))
					{
						currentCam = PlayerPrefs.GetInt("MatchCameraAngle");
					}
				}
			}
			else
			{
				// With no highlight running, mode 0 plays at real time and asks to enter real
				// time; other modes use matchSpeeds[speedLevel] and clear both real-time flags.
				// Any running highlight also asks to enter real time.
				if (match.highlightState == 0)
				{
					if (highlightMode == 0)
					{
						timeScale = 1f;
						enteringRealtime = true;
					}
					else if (highlightMode == 1)
					{
						enteredRealtime = false;
						enteringRealtime = false;
						timeScale = matchSpeeds[speedLevel];
					}
					else
					{
						enteredRealtime = false;
						enteringRealtime = false;
						timeScale = matchSpeeds[speedLevel];
					}
				}
				else
				{
					enteringRealtime = true;
				}
				if (debugManyMatches || debugSpeedThrough)
				{
					timeScale = 1000f;
				}
				inDeadballSpeedup = false;
				// The dead-ball speedup (50x) applies only to engine states inside the numeric
				// window tested here, excluding substitution and the state listed beside it. It
				// also needs one of two things at each end: on the next-state side, a next state
				// of at least 100 or more than one second left until match.time+timeTaken; on the
				// previous-state side, a previous state of at least 100 or more than one second
				// since match.time.
				if (debugDeadballSpeedup)
				{
					int state = match.engineState;
					if (state >= 100 && state < 601 && (state < 301 || state > 408) && state != (int)engineTypes.SUBSTITUTION && state != 505)
					{
						if ((match.nextEngineState >= 100 || match.time + match.timeTaken - time > 1f) && (match.prevEngineState >= 100 || time - match.time > 1f))
						{
							timeScale = 50f;
							enteredRealtime = false;
							enteringRealtime = false;
							inDeadballSpeedup = true;
						}
					}
				}
			}
			// debugReplay receives the speed chosen so far and its return value replaces it.
			timeScale = debugReplay(timeScale, deltaTime);
			// Pausing overrides every speed chosen above, including the debug speeds, because it
			// is applied last. The weather's speed while paused is set at the top of Update.
			if (matchPaused)
			{
				timeScale = 0f;
			}
			else
			{
				weatherController.SetWeatherEffectSpeed(timeScale);
			}
			// Simulated seconds this frame equal real frame time times timeScale times
			// eventTimeScale. Example: a 0.02 s frame at speed 4 with eventTimeScale 1 advances
			// 0.08 s.
			deltaTime *= timeScale;
			deltaTime *= eventTimeScale;
			if (debugUseAheadTime)
			{
				match.aheadTime = 15f;
			}
			else
			{
				match.aheadTime = 0f;
			}
			// A pending fast-forward target is reached in fixed steps of this frame's deltaTime,
			// then cleared so it runs only once. While paused deltaTime is 0, so the target waits
			// for the match to resume.
			while (time < debugFastForwardTime && deltaTime > 0f)
			{
				time = sm.match.update(time, deltaTime, true);
			}
			if (time >= debugFastForwardTime)
			{
				debugFastForwardTime = 0f;
			}
			// time is advanced before match.update, and the value match.update returns replaces
			// it. The update runs only while the match is running or a debug run-through flag is
			// set.
			time += deltaTime * debugGameSpeed;
			if (matchRunning || debugManyMatches || debugSpeedThrough)
			{
				time = sm.match.update(time, deltaTime, true);
			}
			if (Constants.LIVE_SCORES_ENABLED)
			{
				UpdateLiveScore(timeSpan.Hours * 60 + timeSpan.Minutes, time);
			}
			// On the first frame after real time is requested, each player's animAmountToSkip is
			// set to how far the simulation time has moved past the start time of that player's
			// last played animation.
			if (!enteredRealtime && enteringRealtime)
			{
				enteredRealtime = true;
				foreach (string key in teamStrings)
				{
					currentTeam = match.teams[key];
					foreach (KeyValuePair<int, cPlayer> kvp in currentTeam.teamPos)
					{
						if (kvp.Value.lastAnimPlayed != null)
						{
							kvp.Value.animAmountToSkip = time - kvp.Value.lastAnimPlayed.time;
						}
					}
				}
			}
			updateSound();
			// updateCommentary returns a result only when the bar should change. The bar's
			// original alpha is captured once, with -1 marking "not yet read", and is reused with
			// colours[0] for the background. colours[1] is used for the text. Empty text makes the
			// background fully transparent.
			if (match.commBar != null)
			{
				GameObject commentaryText = match.commBar.transform.Find("CommentryText").gameObject;
				cCommentaryRes comRes = null;
				comRes = match.commentary.updateCommentary(time);
				if (comRes != null)
				{
					lastComRes = comRes;
					Image commentaryBackground = match.commBar.GetComponent<Image>();
					if (commentaryBoxBackgroundAlpha == -1f)
					{
						commentaryBoxBackgroundAlpha = commentaryBackground.color.a;
					}
					Color color = comRes.colours[0];
					Color backgroundColor = new Color(color.r, color.g, color.b, commentaryBoxBackgroundAlpha);
					if (comRes.text == string.Empty)
					{
						backgroundColor.a = 0f;
					}
					commentaryBackground.color = backgroundColor;
					commentaryText.GetComponent<Text>().color = comRes.colours[1];
					commentaryText.GetComponent<Text>().text = comRes.text;
					if (!firstCommentaryShown)
					{
						firstCommentaryShown = true;
					}
					commBarFlashing = comRes.flashing;
				}
				// The flashing requested by the latest line is kept only while highlightState is
				// 1.
				if (match.highlightState != 1)
				{
					commBarFlashing = false;
				}
			}
			// While flashing, the bar and text colours swap every 0.25 real seconds. Here the bar
			// takes colours[0] including that colour's own alpha, not the saved background alpha.
			if (commBarFlashing)
			{
				flashTimer += UnityDeltaTime;
				if (flashTimer > 0.25f)
				{
					flashTimer = 0f;
					Image barImage = match.commBar.GetComponent<Image>();
					Text barText = match.commBar.transform.Find("CommentryText").GetComponent<Text>();
					Color barColor = default(Color);
					Color textColor = default(Color);
					if (flashDimmed)
					{
						flashDimmed = false;
						textColor = lastComRes.colours[0];
						barColor = lastComRes.colours[1];
					}
					else
					{
						flashDimmed = true;
						barColor = lastComRes.colours[0];
						textColor = lastComRes.colours[1];
					}
					barImage.color = barColor;
					barText.color = textColor;
				}
			}
			else
			{
				flashTimer = 0f;
			}
			// Inside the minorityReport time window, unless a skip is in progress, highlightState
			// becomes 1 and the view switches to the pitch. currentView is restored straight away
			// so it can be reapplied later.
			if (highlightMode != 0 && !tacticsOpen)
			{
				cMinorityReport minorityReport = match.minorityReport;
				bool skipping = false;
				if (skipButtonPressed && currentSkip != 0)
				{
					skipping = true;
				}
				if (time > minorityReport.startTime && time < minorityReport.endTime && !skipping)
				{
					if (match.highlightState != 1 && match.highlightState != 2)
					{
						match.highlightState = 1;
						MatchView matchView = currentView;
						ChangeView(MatchView.Pitch);
						currentView = matchView;
					}
				}
				else if (match.highlightState == 1)
				{
					match.highlightState = 0;
					minorityReport.hasChanges = false;
					if (timeSpan.Hours * 60 + timeSpan.Minutes < 89)
					{
						ChangeView(currentView);
					}
				}
			}
			// liveTime is how far the shared time has run past match.time, clamped at zero. The
			// ball, referee and physio positions are all sampled at this offset.
			liveTime = time - match.time;
			if (liveTime < 0f)
			{
				liveTime = 0f;
			}
			debugFormations(liveTime);
			cBall matchBall = match.ball;
			matchBall.currentPos = matchBall.getPosition(liveTime);
			ballPos = v3d.clone(matchBall.currentPos);
			if (debugBallMover)
			{
				ballPos.vx = ballMoverPos.x;
				ballPos.vy = ballMoverPos.y;
				ballPos.vz = ballMoverPos.z;
			}
			// The camera's ahead point leads the ball by +5 when your team has the ball and -2
			// when it does not. The sign flips for the away side and flips again after ChangeEnds,
			// so both flips cancel. The lead is scaled by ball speed capped at 1. Example: away
			// side in possession, ends not swapped, speed 0.4 gives vx - 2.
			float possessionOffset = YourTeamInPossession() ? 5f : (-2f);
			if (!IsHome)
			{
				possessionOffset *= -1f;
			}
			if (swappedEnds)
			{
				possessionOffset *= -1f;
			}
			v3d aheadPos = v3d.clone(ballPos);
			float ballSpeed = v3d.length(matchBall.getVelocity(liveTime));
			if (ballSpeed > 1f)
			{
				ballSpeed = 1f;
			}
			// The vy ceiling moves from the halfway-line cutoff (factor 0) to the corner cutoff
			// (factor 1) along cornerFactor raised to cameraCutOffPower. Only the upper bound is
			// enforced.
			float cornerFactor = aheadPos.vx / cameraVXCorner;
			if (cornerFactor > 1f)
			{
				cornerFactor = 1f;
			}
			aheadPos.vx += possessionOffset * ballSpeed;
			float vyCutOff = cameraVYCutOffHalfwayLine - (cameraVYCutOffHalfwayLine - cameraVYCutOffCorner) * Mathf.Pow(cornerFactor, cameraCutOffPower);
			if (aheadPos.vy > vyCutOff)
			{
				aheadPos.vy = vyCutOff;
			}
			UpdateAllPlayers();
			// The referee is shown while it has a state or a yellow or red is in progress. On the
			// first frame it appears, animator layer 4 is given full weight and layers 1, 2, 3 and
			// 6 are zeroed.
			if (match.referee.refState == RefState.None && match.engineState != (int)engineTypes.YELLOW && match.engineState != (int)engineTypes.RED)
			{
				if (refereeVisible)
				{
					refereeVisual.playerObject.SetActive(false);
					refereeVisible = false;
				}
				ShouldHideSkipButton(SkipReason.REFEREE);
			}
			else
			{
				if (!refereeVisible)
				{
					refereeVisual.playerObject.SetActive(true);
					refereeVisible = true;
					refereeVisual.playerAnimator.SetLayerWeight(4, 1f);
					refereeVisual.playerAnimator.SetLayerWeight(1, 0f);
					refereeVisual.playerAnimator.SetLayerWeight(2, 0f);
					refereeVisual.playerAnimator.SetLayerWeight(3, 0f);
					refereeVisual.playerAnimator.SetLayerWeight(6, 0f);
				}
				// Card animations fire once per engine state change, tracked with
				// lastRefereeState. Card pending hides the card; every state not listed issues a
				// warning instead.
				if (lastRefereeState != match.engineState)
				{
					if (match.engineState == (int)engineTypes.CARD_PENDING)
					{
						refereeCardInstance.SetActive(false);
						refereeVisual.playerAnimator.SetBool("MadeDecision", false);
					}
					else if (match.engineState == (int)engineTypes.YELLOW)
					{
						refereeVisual.playerAnimator.SetBool("MadeDecision", true);
						refereeVisual.playerAnimator.SetTrigger("ShowCard");
						refereeCardMaterial.color = Color.yellow;
						refereeCardInstance.SetActive(true);
					}
					else if (match.engineState == (int)engineTypes.RED)
					{
						refereeVisual.playerAnimator.SetBool("MadeDecision", true);
						refereeVisual.playerAnimator.SetTrigger("ShowCard");
						refereeCardMaterial.color = Color.red;
						refereeCardInstance.SetActive(true);
					}
					else if (match.engineState == (int)engineTypes.SECOND_YELLOW)
					{
						refereeVisual.playerAnimator.SetBool("MadeDecision", true);
						refereeVisual.playerAnimator.SetTrigger("ShowCard");
						refereeVisual.playerAnimator.SetTrigger("ShowCard2");
						refereeCardMaterial.color = Color.yellow;
						refereeCardInstance.SetActive(true);
					}
					else
					{
						refereeVisual.playerAnimator.SetBool("MadeDecision", true);
						refereeVisual.playerAnimator.SetTrigger("IssueWarning");
						refereeCardInstance.SetActive(false);
					}
					lastRefereeState = match.engineState;
				}
				// A second yellow starts with a yellow card, which turns red once layer 4 reaches
				// a state tagged RedCard.
				if (match.engineState == (int)engineTypes.SECOND_YELLOW && refereeVisual.playerAnimator.GetCurrentAnimatorStateInfo(4).IsTag("RedCard"))
				{
					refereeCardMaterial.color = Color.red;
				}
				match.referee.UpdateSpeedAndRotation(liveTime);
				ShouldShowSkipButton(SkipReason.REFEREE);
			}
			// The physio mirrors the referee, using layer 5. It crouches only while the engine is
			// in the PHYSIO state, and that is checked on each state change.
			if (match.physio.physioState == PhysioState.None)
			{
				if (physioVisible)
				{
					physioVisual.playerObject.SetActive(false);
					physioVisible = false;
				}
				ShouldHideSkipButton(SkipReason.PHYSIO);
			}
			else
			{
				if (!physioVisible)
				{
					physioVisual.playerObject.SetActive(true);
					physioVisible = true;
					physioVisual.playerAnimator.SetLayerWeight(5, 1f);
					physioVisual.playerAnimator.SetLayerWeight(1, 0f);
					physioVisual.playerAnimator.SetLayerWeight(2, 0f);
					physioVisual.playerAnimator.SetLayerWeight(3, 0f);
					physioVisual.playerAnimator.SetLayerWeight(6, 0f);
				}
				if (lastPhysioState != match.engineState)
				{
					switch (match.engineState)
					{
					case (int)engineTypes.PHYSIO:
						physioVisual.playerAnimator.SetBool("PhysioCrouch", true);
						break;
					default:
						physioVisual.playerAnimator.SetBool("PhysioCrouch", false);
						break;
					}
					lastPhysioState = match.engineState;
				}
				match.physio.UpdateSpeedAndRotation(liveTime);
				ShouldShowSkipButton(SkipReason.PHYSIO);
			}
			if (medic.activeSelf)
			{
				medic.SetActive(false);
			}
			Vector3 ballScreenPos = pitchToScreen(ballPos);
			Vector3 aheadScreenPos = pitchToScreen(aheadPos);
			// The ball's height is carried separately as a local offset: the y from pitchToScreen
			// with true, divided by the ball's y scale.
			Vector3 ballLocalPos = new Vector3(0f, pitchToScreen(ballPos, true).y / ball.transform.localScale.y, 0f);
			if (debugBallMover)
			{
				ballScreenPos.x = ballMoverPos.x;
				ballScreenPos.z = ballMoverPos.y;
				aheadScreenPos.x = ballMoverPos.x;
				aheadScreenPos.z = ballMoverPos.y;
				ballLocalPos.y = ballMoverPos.z;
			}
			// Screen height is floored at 0.11 for both the ball and the camera's ahead point.
			if (ballScreenPos.y < 0.11f)
			{
				ballScreenPos.y = 0.11f;
				aheadScreenPos.y = 0.11f;
			}
			// A loose ball spins about its velocity crossed with the vertical axis; a held ball
			// does not spin.
			if (matchBall.player == null)
			{
				matchBall.angVel = v3d.cross(matchBall.getVelocity(liveTime), new v3d(0f, 0f, 1f), true);
			}
			else
			{
				matchBall.angVel = new v3d(0f, 0f, 0f);
			}
			// Integrates the rotation with q += 0.5*dt*(w*q) and then renormalizes. The spin's x
			// is negated and its y and z are swapped when moving from pitch axes to scene axes.
			Quaternion spin = new Quaternion(0f - matchBall.angVel.vx, matchBall.angVel.vz, matchBall.angVel.vy, 0f);
			spin *= ballRot;
			float halfStep = 0.5f * deltaTime;
			ballRot.x += spin.x * halfStep;
			ballRot.y += spin.y * halfStep;
			ballRot.z += spin.z * halfStep;
			ballRot.w += spin.w * halfStep;
			ballRot = cQuat.Normalize(ballRot);
			ball.transform.position = ballScreenPos;
			// The first frame a player holds the ball while neither releasing nor diving, they
			// become lastPlayerHoldingBall and their HoldBall flag is set. The ball then follows
			// their right palm whenever that bone is found.
			cPlayer player = matchBall.player;
			if (matchBall.player != null)
			{
				Transform palm = matchBall.player.currentVisual.playerAnimObject.transform.Find("Root/Hips/Spine/Spine1/RightShoulder/RightArm/RightForeArm/RightHand/RightPalm");
				if (lastPlayerHoldingBall == null && !player.isReleasingBall && !player.isDiving)
				{
					lastPlayerHoldingBall = matchBall.player;
					lastPlayerHoldingBall.currentVisual.playerAnimator.SetBool("HoldBall", true);
					lastPlayerHoldingBall.isHoldingBall = true;
				}
				if (palm != null)
				{
					ballVisual.position = palm.position;
				}
				if (lastPlayerHoldingBall != null)
				{
					AnimatorStateInfo currentState = player.currentVisual.playerAnimator.GetCurrentAnimatorStateInfo(0);
					AnimatorStateInfo nextState = player.currentVisual.playerAnimator.GetNextAnimatorStateInfo(0);
					// Release starts when the base layer's current or next state is tagged
					// GKReleasing, and ends once neither is tagged.
					if (currentState.IsTag("GKReleasing") || nextState.IsTag("GKReleasing"))
					{
						lastPlayerHoldingBall.isReleasingBall = true;
					}
				}
			}
			else
			{
				// When the ball is free, the previous holder's hold and release flags are cleared
				// and the ball returns to its height offset.
				if (lastPlayerHoldingBall != null)
				{
					lastPlayerHoldingBall.currentVisual.playerAnimator.SetBool("HoldBall", false);
					lastPlayerHoldingBall.isHoldingBall = false;
					lastPlayerHoldingBall.isReleasingBall = false;
					lastPlayerHoldingBall = null;
				}
				ballVisual.localPosition = ballLocalPos;
			}
			if (player != null && player.isReleasingBall)
			{
				AnimatorStateInfo releaseCurrentState = player.currentVisual.playerAnimator.GetCurrentAnimatorStateInfo(0);
				AnimatorStateInfo releaseNextState = player.currentVisual.playerAnimator.GetNextAnimatorStateInfo(0);
				if (!releaseCurrentState.IsTag("GKReleasing") && !releaseNextState.IsTag("GKReleasing"))
				{
					player.isReleasingBall = false;
				}
			}
			ballVisual.localRotation = ballRot;
			if(match.engineState == (int)engineTypes.INTRO && !matchIntroStarted)
			{
				matchCanvas.transform.Find("MatchOverlay").GetComponent<Animator>().SetTrigger("FadeIn");
				matchIntroStarted = true;
			}
			// The outro runs once, at FULLTIME, when all players are off the pitch or time is
			// below 5400. It fills in the final, aggregate and penalty boxes, sets matchFinished
			// and reports the result to FinishMatchday.
			if (match.engineState == (int)engineTypes.FULLTIME && (match.allPlayersOffPitch() || time < 5400f))
			{
				if (debugManyMatches)
				{
					debugMatchEnd();
				}
				else if (!matchOutroStarted)
				{
					matchCanvas.transform.Find("MatchOverlay").GetComponent<Animator>().SetTrigger("FadeOut");
					Transform outroScores = GameObject.Find("OverlayCanvasMatch/MatchOverlay/OutroScores").transform;
					outroScores.Find("HomeScore").GetComponent<Text>().text = match.matchStats.teams["home"].score.ToString();
					outroScores.Find("AwayScore").GetComponent<Text>().text = match.matchStats.teams["away"].score.ToString();
					if (seFixInfo.fixtureInfo.isLeg2)
					{
						outroScores.Find("AggrBox").GetComponent<CanvasGroup>().alpha = 1f;
						outroScores.Find("AggrBox/AggText").GetComponent<Text>().text = Translation.GetText("aggregate-score");
						outroScores.Find("AggrBox/AggHomeScore").GetComponent<Text>().text = (seFixInfo.fixtureInfo.leg1AwayScore + sm.match.matchStats.teams["home"].score).ToString();
						outroScores.Find("AggrBox/AggAwayScore").GetComponent<Text>().text = (seFixInfo.fixtureInfo.leg1HomeScore + sm.match.matchStats.teams["away"].score).ToString();
					}
					else
					{
						outroScores.Find("AggrBox").GetComponent<CanvasGroup>().alpha = 0f;
					}
					if (shootout)
					{
						outroScores.Find("PensBox").GetComponent<CanvasGroup>().alpha = 1f;
						outroScores.Find("PensBox/PenText").GetComponent<Text>().text = Translation.GetText("penalties");
						outroScores.Find("PensBox/PenHomeScore").GetComponent<Text>().text = match.matchStats.teams["home"].shootout.ToString();
						outroScores.Find("PensBox/PenAwayScore").GetComponent<Text>().text = match.matchStats.teams["away"].shootout.ToString();
					}
					else
					{
						outroScores.Find("PensBox").GetComponent<CanvasGroup>().alpha = 0f;
					}
					ChangeView(MatchView.Pitch);
					matchOutroStarted = true;
					matchFinished = true;
					Game.instance.FinishMatchday(match.matchStats, sm.matchSetup);
					MatchBillboardController.instance.MatchEnded();
				}
			}
			CheckForcedTactics();
			topPanel.transform.Find("TacticsPendingHome").gameObject.SetActive(sm.match.getTeamTactics("home").pending);
			topPanel.transform.Find("TacticsPendingAway").gameObject.SetActive(sm.match.getTeamTactics("away").pending);
			// Tactics are shown as unavailable (alpha 0.4) before the match starts and while the
			// engine is in a substitution state.
			bool tacticsAvailable = !sm.match.isSubState(sm.match.engineState) && matchStarted;
			topPanel.transform.Find("MatchControls/Tactics").GetComponent<CanvasGroup>().alpha = ((!tacticsAvailable) ? 0.4f : 1f);
			// Each later test overrides the earlier ones. Example: a narrow screen on the pitch
			// view at speed 4 first shows the commentary, then the timeScale test hides it.
			bool showCommentary = false;
			if (narrowScreen && currentView == MatchView.Pitch && timeScale <= 2f)
			{
				showCommentary = true;
			}
			else if (currentView == MatchView.PlayerStats || currentView == MatchView.Overview)
			{
				showCommentary = true;
			}
			if (timeScale > 2f)
			{
				showCommentary = false;
			}
			if (tacticsOpen)
			{
				showCommentary = false;
			}
			if (!firstCommentaryShown || match.engineState == (int)engineTypes.GOAL || match.engineState == (int)engineTypes.FULLTIME)
			{
				showCommentary = false;
			}
			commentaryBar.alpha = (showCommentary ? 1f : 0f);
			// The camera's look target is the first case that matches. fovFactor narrows the final
			// field of view; zoomFactor scales how far distance zooms in.
			Transform lookTarget = ballAhead.transform;
			float zoomFactor = 1f;
			float fovFactor = 1f;
			// For engine state 2 the first player listed in the state info is followed; this also
			// holds for the frame after leaving that state.
			if (match.engineState == 2)
			{
				cPlayerID[] playerIds = (cPlayerID[])match.engineStateInfo["players"];
				cPlayer focusPlayer = match.teams[playerIds[0].team].players[playerIds[0].playerNum];
				lookTarget = focusPlayer.currentVisual.playerObject.transform;
				fovFactor = 0.9f;
			}
			else if (match.prevEngineState == 2)
			{
				cPlayerID[] prevPlayerIds = (cPlayerID[])match.prevEngineStateInfo["players"];
				cPlayer prevFocusPlayer = match.teams[prevPlayerIds[0].team].players[prevPlayerIds[0].playerNum];
				lookTarget = prevFocusPlayer.currentVisual.playerObject.transform;
				fovFactor = 0.9f;
			}
			else if (match.engineState == 303)
			{
				lookTarget = match.teams[(string)match.engineStateInfo["team"]].players[(int)match.engineStateInfo["playerNum"]].currentVisual.playerObject.transform;
				fovFactor = 0.7f;
			}
			else if (match.IsCorner())
			{
				transformHelper.transform.position = Vector3.Lerp(ballAhead.transform.position, GetClosestGoalToBall().position, 0.65f);
				lookTarget = transformHelper.transform;
				zoomFactor = 0.85f;
			}
			else if (match.physio.physioState != PhysioState.None)
			{
				lookTarget = physioVisual.playerObject.transform;
				fovFactor = 0.7f;
			}
			else if (match.referee.refState != RefState.None)
			{
				lookTarget = refereeVisual.playerObject.transform;
				fovFactor = 0.7f;
			}
			else if (match.engineState == (int)engineTypes.SUBSTITUTION)
			{
				// The camera aims at the average position of the substitutes still moving at 0.1
				// or faster. If every one is slower, nothing is added and the centre stays at the
				// origin, with no division by zero.
				List<int> playersOff = (List<int>)match.engineStateInfo["playersOff"];
				List<int> playersOn = (List<int>)match.engineStateInfo["playersOn"];
				int movingCount = playersOff.Count + playersOn.Count;
				cPlayer[] subPlayers = new cPlayer[movingCount];
				for (int j = 0; j < subPlayers.Length; j++)
				{
					if (j >= playersOff.Count)
					{
						subPlayers[j] = match.teams[(string)match.engineStateInfo["team"]].playerCache[playersOn[j - playersOff.Count]];
					}
					else
					{
						subPlayers[j] = match.teams[(string)match.engineStateInfo["team"]].playerCache[playersOff[j]];
					}
					if (subPlayers[j].speedThisFrame < 0.1f)
					{
						subPlayers[j] = null;
						movingCount--;
					}
				}
				Vector3 centre = default(Vector3);
				for (int k = 0; k < subPlayers.Length; k++)
				{
					if (subPlayers[k] != null)
					{
						centre += subPlayers[k].currentVisual.playerObject.transform.position * (1f / movingCount);
					}
				}
				transformHelper.transform.position = centre;
				lookTarget = transformHelper.transform;
				zoomFactor = 0.85f;
			}
			ballAhead.transform.position = aheadScreenPos;
			float fov = cameraTargetFOV;
			// The distance factor is 0 up to cameraMinDistance, 1 from cameraMaxDistance, and
			// linear between. Example: min 10, max 30, distance 20 gives 0.5, and fov = target -
			// (target - minFov) * 0.5^power * zoomFactor, then times fovFactor.
			float distance = Vector3.Distance(tvTarget.transform.position, lookTarget.position);
			if (distance < 0f)
			{
				distance = 0f;
			}
			float distanceFactor = 0f;
			if (distance > cameraMinDistance)
			{
				if (distance < cameraMaxDistance)
				{
					distanceFactor = (distance - cameraMinDistance) / (cameraMaxDistance - cameraMinDistance);
				}
				else
				{
					distanceFactor = 1f;
				}
			}
			fov -= (cameraTargetFOV - cameraMinFov) * Mathf.Pow(distanceFactor, cameraDistancePower) * zoomFactor;
			fov *= fovFactor;
			currentCamFOV = fov;
			currentCamDistance = distance;
			currentDistanceFactor = distanceFactor;
			// The vertical camera offset moves linearly from the close value to the far value with
			// the same distance factor.
			currentCamOffset = cameraVerticalOffsetClose;
			if (distanceFactor > 0f)
			{
				if (distanceFactor == 1f)
				{
					currentCamOffset = cameraVerticalOffsetFar;
				}
				else
				{
					currentCamOffset = cameraVerticalOffsetClose + (cameraVerticalOffsetFar - cameraVerticalOffsetClose) * distanceFactor;
				}
			}
			// The position set before the field-of-view work is replaced here by the same point
			// raised by the offset.
			ballAhead.transform.position = aheadScreenPos + new Vector3(0f, currentCamOffset, 0f);
			tvTarget.transform.LookAt(lookTarget);
			// When the screen aspect is below about 2.08 (16:9 plus 0.3), fov is treated as a
			// vertical angle at 16:9. It is converted to horizontal and back to vertical at the TV
			// camera's aspect. tvTarget's scale stores the FOV in x and
			// cameraMaxZoom*distanceFactor in z.
			if (1.7777778f > Screen.width / (float)Screen.height - 0.3f)
			{
				float horizontalFOV = MatchCameraController.GetHorizontalFOV(fov, 1.7777778f);
				float vertivalFOV = MatchCameraController.GetVertivalFOV(horizontalFOV, MatchCameraController.instance.GetMatchCamera(CameraTypes.TV_CAM).camera.aspect);
				tvTarget.transform.localScale = new Vector3(vertivalFOV, 1f, cameraMaxZoom * distanceFactor);
			}
			else
			{
				tvTarget.transform.localScale = new Vector3(fov, 1f, cameraMaxZoom * distanceFactor);
			}
			// UpdateEvents runs only on frames where the current event differs from the one saved
			// last frame.
			if (match.lastEvent != match.currentEvent)
			{
				UpdateEvents();
			}
			match.lastEvent = match.currentEvent;
			lastPlayerOnBall = match.playerOnBall;
			bool homeNetActive = false;
			bool awayNetActive = false;
			// Only one net is enabled: the one at the end the ball is on. The ball must be past
			// the penalty-area line and within the front post's width plus 1; positive vx enables
			// the away net.
			if (Mathf.Abs(ballPos.vx) > sm.places.penaltyArea[1].topLeft.vx && Mathf.Abs(ballPos.vy) < Mathf.Abs(sm.places.frontPost[1].vy) + 1f)
			{
				if (ballPos.vx > 0f)
				{
					awayNetActive = true;
				}
				else
				{
					homeNetActive = true;
				}
			}
			homeGoalNetting.enabled = homeNetActive;
			awayGoalNetting.enabled = awayNetActive;
			// Helpers 2 and 3 are placed at the ball's starting positions in the next two future
			// live states once the history holds more than two entries.
			if (match.stateHistory.Count > 2)
			{
				transformHelper2.transform.position = pitchToScreen(p3d.deserialize(match.stateHistory[match.GetFutureLiveStateIndex(1)].ball.movement).position(0f), true);
				transformHelper3.transform.position = pitchToScreen(p3d.deserialize(match.stateHistory[match.GetFutureLiveStateIndex(2)].ball.movement).position(0f), true);
			}
			if (timeScale > 0f)
			{
				// Time spent in each view is counted in real seconds, but only while the match is
				// advancing: slot 0 for the 2D view, slot 1 otherwise.
				matchViewTimes[(currentMatchView == MatchViewType.View_2D) ? 0 : 1] += UnityDeltaTime;
			}
		}

		private bool YourTeamInPossession()
		{
			// Compares the side currently in play with this controller's side string.
			return match.teamInPlay == ((this.IsHome) ? "home" : "away");
		}

		public void ChangeEnds()
		{
			// Flipping this reverses the sign of the camera's possession lead in Update.
			swappedEnds = !swappedEnds;
		}
	}
}
