/*
 * Resolves a player's on-ball actions during simulated play. orchestrate first settles any pending
 * foul or offside state in the match's engineStateInfo, then runs the action picked by
 * selectAction: pass, long ball, space ball, shoot, dribble, hold, standoff or catch. The kicking
 * handlers build a ball flight with calcKick or calcKickFromAngle, kick the ball and pass the
 * flight to interceptFreeBallNew. That method finds who reaches the ball first, settles a
 * contested ball with tackle, queues animations and runs, and returns a cPlayResult with time,
 * engine state, team in play and player on ball. Pass handlers then update form and may swap the
 * result for an offside result, while checkFoul turns a close challenge into a free kick, penalty,
 * card or injury state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace cyberio
{
	public partial class cPlayer
	{
	/// <summary>
	/// Plays a pass to info["kickReceiver"]. The optional keys "kickType", "alongGround" and
	/// "backpass" shape it, and the presence of "freeKick" or "backpass" turns off the random
	/// error. The target is the receiver's receiving point, moved by a random error that grows with
	/// distance and lifted to a capped height on long lofted balls. The ball is kicked and the
	/// flight is resolved by interceptFreeBallNew. A backpass raises the team's backpassCount
	/// before anything is kicked.
	/// </summary>
	public cPlayResult pass( Dictionary<string, object> info )
	{
		// Bounds of the error factor scaled by the passing attribute: a passing value of 0 gives
		// 6.5 and a value of 1 gives 1.5.
		float minPassingV = 1.5f;
		float maxPassingV = 6.5f;

		cMatch match = this.soccerEngine.match;
		cTactics tac = this.soccerEngine.match.getTeamTactics(this.team.homeAway);
		cInstructions inst = tac.inst;
		int passingStyle = inst.passingstyleid;

		cPlayer receivePlayer = (cPlayer)info["kickReceiver"];
		cRange kickType = null;
		if( info.ContainsKey("kickType") )
		{
			kickType = (cRange)info["kickType"];
		}

		bool alongGround = false;
		if( info.ContainsKey("alongGround") )
			alongGround = (bool)info["alongGround"];

		// Stays 0 in this method, so on the along-ground path minKickV becomes kickType.min
		// whenever that minimum is above 0.
		float kickTypeTime = 0;

		bool backpass = false;
		if( info.ContainsKey("backpass") )
			backpass = (bool)info["backpass"];

		if( backpass )
			this.team.backpassCount++;

		bool attributesNoError = match.seController.debugNoPassError;

		cMatchSetup.cKick kick = this.soccerEngine.matchSetup.kick;

		int playerNum;
		string team;

		v3d kickerPos = match.ball.getPosition();

		p3d kickPoint = null;
		cPlayResult playResult = null;

		float minKickV = 0;
		float maxKickV = 0;

		//determine the range of velocities to use for the kick
		if(kickType != null)
		{
			if(alongGround)
			{
				if(kickTypeTime < kickType.min)
				{
					//record kick type for animation
					kickTypeTime = kickType.min;
				}

				minKickV = kickTypeTime;
				maxKickV = kickType.max;
			}
			else
			{
				minKickV = kickType.min;
				maxKickV = kickType.max;
			}
		}
		else
		{
			// Without an explicit kick type, the match setup's strike range is narrowed by 4 at
			// the bottom and 2 at the top. For example, a strike range of 10..30 gives 14..28.
			minKickV = kick.strike.min + 4;
			maxKickV = kick.strike.max - 2;
		}

		// The receive point depends on the allowed speed range, so the range must be settled
		// before this call. It is clamped to the pitch with a 0.1 margin.
		v3d receivePoint = receivePlayer.receiveBallPos(kickerPos, minKickV, maxKickV);
		match.clampToPitch(receivePoint, 0.1f);
		v3d displacement = v3d.sub(receivePoint, kickerPos);
		float dist = v3d.length(displacement);

		//force use of grounded kicks for short passes while ball is grounded
		if( dist < 18f && kickerPos.vz < 1f )
		{
			alongGround = true;
		}

		//apply some inaccuracy to the pass, to prevent passes ending up exactly on the receivers toe
		//the further the pass is the more inaccurate
		if( !attributesNoError && !info.ContainsKey("freeKick") && !info.ContainsKey("backpass") )
		{
			// Error radius = (6.5 - 5 × passing) × dist × 0.1. For passing 0.8 and a 20 m pass,
			// that is 2.5 × 20 × 0.1 = 5. Passing styles 3 and 4 multiply it by 1.5, giving 7.5.
			// The actual offset length is a uniform random fraction of this radius.
			float errorRadius = (maxPassingV - (maxPassingV - minPassingV) * this.attributes.passing) * dist * 0.1f;
			
			if( passingStyle == 3 )
			{
				errorRadius *= 1.5f;
			}
			
			if( passingStyle == 4 )
			{
				errorRadius *= 1.5f;
			}

			v3d error = this.soccerEngine.rand.randXY(this.soccerEngine.rand.Float() * errorRadius);
			v3d.add(receivePoint, error);
		}

		// Recomputed because the error has moved receivePoint. The height caps below are chosen
		// from this new distance.
		displacement = v3d.sub(receivePoint, kickerPos);
		dist = v3d.length(displacement);

		//limit kick height for varying distances, to prevent super heavy kicks at long ranges.
		if( !alongGround )
		{
			// Sets the target height of a lofted pass by distance band: up to 1 beyond 40, up to
			// 0.4 beyond 30, and up to 0.2 beyond 20. At 20 or less, the height from
			// receiveBallPos is kept.
			if( dist > 40 )
			{
				receivePoint.vz = this.soccerEngine.rand.Float() * 1;
			}
			else if( dist > 30 )
			{
				receivePoint.vz = this.soccerEngine.rand.Float() * 0.4f;
			}
			else if( dist > 20 )
			{
				receivePoint.vz = this.soccerEngine.rand.Float() * 0.2f;
			}
		}

		cRange velocity = new cRange(minKickV, maxKickV);

		//calculate kick using chosen kickType or distance
		if(kickType != null)
		{
			if(alongGround)
			{
				// A ground pass with an explicit kick type passes 0.2 to both friction-related
				// arguments and the alongGround flag. Every other case gets a plain kick with
				// zeros.
				kickPoint = this.calcKick(receivePoint, velocity, 0, null, 0.2f, 0.2f, alongGround);
			}
			else
			{
				kickPoint = this.calcKick(receivePoint, velocity, 0, null, 0, 0, false);
			}
		}
		else
		{
			kickPoint = this.calcKick(receivePoint, velocity, 0, null, 0, 0, false);
		}

		match.ball.kick(kickPoint, false, false);

		playerNum = receivePlayer.playerNum;
		team = this.team.homeAway;
		
		// The flight is sampled every 4/60 s. The backpass flag makes the first uncontested
		// receiver move to the point on the path nearest his current position.
		playResult = interceptFreeBallNew(kickPoint, 4 / 60f, "", true, true, null, false, false, backpass);
		
		cPlayerAnimation playerAnim = new cPlayerAnimation(this, PlayerAnimation.PASS, match.time);
		playerAnim.power = 0;
		playerAnim.targetPos = v3d.clone(receivePoint);
		match.AddPlayerAnimation(playerAnim);

		bool succeeded = false;
		// A pass counts as successful only if the result is still a PASS action and the kicker's
		// own team keeps the ball.
		if( playResult.action == (int)Enums.actionTypes.PASS && playResult.teamInPlay == this.team.homeAway )
		{
			succeeded = true;
		}

		this.updateForm(3, succeeded, 1, 0.3f, 0.3f);

		if( succeeded )
		{
			// On success, an offside result takes the place of the normal result and is returned
			// without the backpass flag.
			cPlayResult offsidePlayResult  = this.team.checkOffsideNew(this, playResult.playerOnBall, playResult.teamInPlay, playResult.t);
			if( offsidePlayResult != null )
				return offsidePlayResult;
		}

		if( succeeded && backpass )
		{
			playResult.backpass = true;
		}

		return playResult;
	}

	/// <summary>
	/// Plays a ground ball into space around info["passPos"], shifted by a random offset of up to
	/// info["radius"], using the match setup's "place" speed range. Unlike pass, this method never
	/// updates backpassCount. It only copies the "backpass" flag onto a successful result that is
	/// not offside.
	/// </summary>
	public cPlayResult spaceBallAlongGround( Dictionary<string, object> info )
	{
		cMatch match = cMatch.instance;
		v3d passPos = (v3d)info["passPos"];
		float passRadius = (float)info["radius"];

		v3d.add(passPos, this.soccerEngine.rand.randXY(passRadius)); 

		cRange place = this.soccerEngine.matchSetup.kick.place;
		// The flag true together with the 0.2 arguments matches the ground-pass call in pass.
		p3d kickPoint = this.calcKick(passPos, place, 0, null, 0.2f, 0.2f, true);

		match.ball.kick(kickPoint, false, false);

		//check result of kick
		cPlayResult playResult = this.interceptFreeBallNew(kickPoint, 2 / 60f, "", true, true, null, false, false, false);

		bool succeeded = false;
		if( playResult.action == (int)Enums.actionTypes.PASS && playResult.teamInPlay == this.team.homeAway )
		{
			succeeded = true;
		}
		
		cPlayerAnimation playerAnim = new cPlayerAnimation(this, PlayerAnimation.PASS, match.time);
		playerAnim.power = 0;
		playerAnim.targetPos = v3d.clone(passPos);
		match.AddPlayerAnimation(playerAnim);

		this.updateForm(3, succeeded, 1, 0.5f, 0.5f);

		if( succeeded )
		{
			cPlayResult offsidePlayResult  = this.team.checkOffsideNew(this, playResult.playerOnBall, playResult.teamInPlay, playResult.t);
			if( offsidePlayResult != null )
				return offsidePlayResult;
		}
		
		if( succeeded && info.ContainsKey("backpass") && (bool)info["backpass"] )
		{
			playResult.backpass = true;
		}

		return playResult;
	}
	
	/// <summary>
	/// Decides a 50/50 between interceptPlayer, who reached the ball first, and opposingPlayer.
	/// Each side's score is a tactics term plus a skill: aerial ability when the ball is above 1.2,
	/// otherwise tackling. A keeper instead scores 0.2 + oneOnOnes. Goal-mouth and keeper factors
	/// then scale the scores, and the difference becomes a win probability for opposingPlayer.
	/// </summary>
	public cTackleRes tackle( cPlayer interceptPlayer, cPlayer opposingPlayer, v3d tacklePos)
	{
		float tackleDiffComponentMinGoalmouth = 0.5f;
		float tackleDiffComponentMaxGoalmouth = 0.25f;
		
		float goalmouthMinBoundary = 28;
		float goalmouthMaxBoundary = 52;	
		
		// By default the first player to the ball wins. Only the random draw at the end, or an
		// opposing keeper, reverses this.
		cTackleRes tackleResult = new cTackleRes
		{
			winner = interceptPlayer,
			loser = opposingPlayer
		};
		
		// Indexed by the team's tacklingstyle, so that value must lie in 0..5. Index 3 adds
		// nothing, and indexes 1 and 5 give ±0.13.
		float[] tackleCompTable = new float[]{0, -0.13f,-0.07f,0,.07f,.13f};
		
		cMatch match = this.soccerEngine.match;
		
		cTactics tac = match.getTeamTactics(opposingPlayer.team.homeAway);
		cInstructions inst = tac.inst;
		int tackleFormIndex = inst.tacklingstyle;
		List<float> ycs =  opposingPlayer.team.squad.getYCs(opposingPlayer.playerNum - 1);
		if( ycs.Count > 0 )
		{
			// A player with at least one yellow card has his style lowered by two steps, but never
			// below 1. For example, style 5 (+0.13) becomes 3 (0), and style 2 becomes 1 (-0.13).
			tackleFormIndex = Math.Max(1, tackleFormIndex - 2);
		}
		
		float opposingComponent = tackleCompTable[tackleFormIndex];

		tac = match.getTeamTactics(interceptPlayer.team.homeAway);
		inst = tac.inst;
		tackleFormIndex = inst.tacklingstyle;
		ycs = interceptPlayer.team.squad.getYCs(interceptPlayer.playerNum - 1);
		if( ycs.Count > 0 )
		{
			tackleFormIndex = Math.Max(1, tackleFormIndex - 2);
		}
		
		float interceptComponent = tackleCompTable[tackleFormIndex];
		
		bool inGoalMouth = false;
		bool attackerInGoalMouth = false;
		
		if( interceptPlayer.teamPos != 1 )
		{
			// The reference point is x = 52 × -goalDirection on the centre line. A tackle within
			// 28 of it sets attackerInGoalMouth, which later shrinks the opposing score.
			v3d goalPos = new v3d(goalmouthMaxBoundary * -interceptPlayer.team.goalDirection, 0, 0);
			float dist = v3d.dist(tacklePos, goalPos);
			if( dist < goalmouthMinBoundary)
			{
				attackerInGoalMouth = true;
			}

			if( tacklePos.vz > 1.2f)
			{
				interceptComponent += interceptPlayer.attributes.aerialAbility;
			}
			else
			{
				interceptComponent += interceptPlayer.attributes.tackling;
			}
		}
		else
		{
			//keeper using hands
			interceptComponent = 0.2f + interceptPlayer.attributes.oneOnOnes;
			// Marks that the interceptor is a keeper, so the opposing score is multiplied by 0.005
			// further down.
			inGoalMouth = true;
		}

		if( opposingPlayer.teamPos != 1 )
		{
			v3d goalPos = new v3d(goalmouthMaxBoundary * -opposingPlayer.team.goalDirection, 0, 0);
			float dist = v3d.dist(tacklePos, goalPos);
			if( dist < goalmouthMinBoundary)
			{
				// Factor = 0.5 - 0.25 × tackling². For tackling 0.8 this is 0.5 - 0.16 = 0.34, so
				// a better tackler cuts the interceptor's score more near this goal point.
				float tackleDiffComponent = tackleDiffComponentMinGoalmouth + (tackleDiffComponentMaxGoalmouth - tackleDiffComponentMinGoalmouth) * (float)Math.Pow(opposingPlayer.attributes.tackling, 2);
				interceptComponent *= tackleDiffComponent;
			}
			
			if( tacklePos.vz > 1.2 )
			{
				opposingComponent += opposingPlayer.attributes.aerialAbility;
			}
			else
			{
				opposingComponent += opposingPlayer.attributes.tackling;
			}
		}
		else
		{
			//keeper using hands
			opposingComponent = 0.2f + opposingPlayer.attributes.oneOnOnes;
			// Against a keeper the interceptor's score is reduced to almost nothing. The keeper
			// also wins outright at the final check.
			interceptComponent *= 0.005f;
		}

		if( inGoalMouth )
		{
			opposingComponent *= 0.005f;
		}

		if( attackerInGoalMouth )
		{
			float tackleDiffComponent = tackleDiffComponentMinGoalmouth + (tackleDiffComponentMaxGoalmouth - tackleDiffComponentMinGoalmouth) * (float)Math.Pow(interceptPlayer.attributes.tackling, 2);
			opposingComponent *= tackleDiffComponent;
			
		}
		
		float tackleRating = opposingComponent - interceptComponent;
		// Maps the score difference from -1..1 onto a probability of 0..1. For example, opposing
		// 0.9 and intercept 0.6 give a difference of 0.3 and a 0.65 chance that opposingPlayer
		// wins.
		tackleRating = (tackleRating + 1) * 0.5f;
		if( this.soccerEngine.rand.Float() < tackleRating || opposingPlayer.teamPos == 1 )
		{
			tackleResult.winner = opposingPlayer;
			tackleResult.loser = interceptPlayer;
		}

		return tackleResult;
	}

	/// <summary>
	/// Resolves a ball in flight. interceptPointGen picks the first player to reach the path
	/// (player0) and any challenger (player1). The intercept sample is then adjusted for
	/// backpasses, keepers and headers. The method queues an animation and a run, may call a block
	/// and a foul check, and returns a PLAY result. If nobody reaches the ball, the collision info
	/// gives a dead-ball result. A hit on the goal boundary can instead re-launch the ball and
	/// recurse.
	/// </summary>
	public cPlayResult interceptFreeBallNew( p3d projectile, float timeStep = 2 / 60f, string pruneUp = "",
			bool challenge = true, bool block = true, List<cPlayer> ignore = null, bool throwin = false, bool dive = false, bool backPass = false )
	{
		cPlayResult result = new cPlayResult();
		cMatch match = this.soccerEngine.match;
		int action = (int)Enums.actionTypes.PASS;
		v3d interceptPoint = null;
		//myTeam
		cTeam myTeam = this.team;
		//theirTeam
		cTeam theirTeam = myTeam.getOtherTeam();
		
		List<cPlayer> players = new List<cPlayer>();
		// Collects shirt positions 1 to 11 from both teams, alternating between the two. Only the
		// first entry of ignore is checked, so any further entries are still included.
		for (int j = 1; j < 12; j++)
		{
			if (myTeam.teamPos.ContainsKey(j))
			{
				cPlayer myPlayer = myTeam.teamPos[j];
				if ((ignore == null) || (myPlayer != ignore[0]))
				{
					players.Add(myPlayer);
				}
			}
			
			if (theirTeam.teamPos.ContainsKey(j))
			{
				cPlayer theirPlayer = theirTeam.teamPos[j];
				if ((ignore == null) || (theirPlayer != ignore[0]))
				{
					players.Add(theirPlayer);
				}
			}
		}
		

		// One entry per team, indexed by team.index. It is handed to interceptPointGen before it
		// is read for the header checks.
		bool[] heightCheck = new bool[]{true, true};

		cInterceptPointGenResult res = this.interceptPointGen(projectile, players, timeStep, 0, heightCheck, pruneUp);
		

		if (res.player0 != null)
		{
			//collision object position
			cPlayer p0 = res.player0;
			cPlayer p1 = res.player1;
			int collIndex = res.index0;
			v3d tacklePos = res.ballPoints[collIndex];

			// In a contested ball, tackle settles who keeps it. A keeper who arrives first keeps
			// it without a tackle.
			if (p1 != null)
			{
				if (p0.teamPos != 1)
				{
					cTackleRes tackleRes = this.tackle( p0, p1, tacklePos );
					p0 = tackleRes.winner;
					p1 = tackleRes.loser;
				}
			}
			else if (backPass)
			{
				//backpass: move to receive point
				int endIx = Math.Max(collIndex, res.index1 - 1);
				int ix = collIndex;
				float dist = 1000;
				v3d receivePos = p0.getPosition(0);
				while (collIndex < endIx)
				{
					float d = v3d.dist(res.ballPoints[collIndex], receivePos);
					if (d < dist)
					{
						dist = d;
						ix = collIndex;
					}
					collIndex++;
				}

				collIndex = ix;

				interceptPoint = res.ballPoints[collIndex];
			}
			else if (p0.teamPos == 1)
			{
				//keeper: move to receive point
				int endIx = Math.Max(collIndex, res.index1 - 1);
				int ix = collIndex;
				float dist = 1000;
				v3d receivePos = p0.getPosition(0);
				while (collIndex < endIx)
				{
					float d = v3d.dist(res.ballPoints[collIndex], receivePos);
					if (d < dist)
					{
						dist = d;
						ix = collIndex;
					}
					collIndex++;
				}

				collIndex = ix;

				interceptPoint = res.ballPoints[collIndex];
			}
			else if (throwin || (p0.team.goalDirection * projectile.vInitVelocity.vx > 0))
			{
				//move for potential header
				
				int endIx = Math.Max(collIndex, res.index1 - 3);
				int ix = collIndex;
				float sampleTime = ix * timeStep;
				bool connecting = true;
				while ((ix < endIx) && connecting)
				{
					float nextTime = sampleTime + timeStep;
					if (sampleTime + v3d.dist(res.ballPoints[ix], res.ballPoints[ix + 1]) / 6 > nextTime)
					{
						ix++;
						sampleTime = nextTime;
					}
					else
					{
						connecting = false;
					}
				}
				
				collIndex = ix; 
				interceptPoint = res.ballPoints[collIndex];
			}

            // The "ballPointDebug" entry holds whatever a branch above chose, and is null if no
            // branch ran. The line after it resets interceptPoint from the final collIndex in
            // every case.
            var state = new Dictionary<string, object>(){ { "type", "tackle" }, { "interceptVel" , new v3d(0f, 0f, 0f) }, { "ballPointDebug", interceptPoint } };
			interceptPoint = res.ballPoints[collIndex];
			float point0time = collIndex * timeStep;

			// vDelta is the change in height over the last sample. A negative value means the ball
			// is falling, which the challenger's header check requires.
			int preceedingIndex = Math.Max(0, collIndex - 1);
			float vDelta = interceptPoint.vz - res.ballPoints[preceedingIndex].vz;

			float playerHeight = meConst.GetPlayerHeight(p0.currentVisual);
			// Animation by contact height, timed at the contact moment: above the player's height,
			// a jumping header if his team's heightCheck entry allows it; within 0.5 of that
			// height, a standing header; above 0.5, chest control; otherwise, foot control.
			if ((interceptPoint.vz > playerHeight) && heightCheck[p0.team.index])
			{
				match.AddPlayerAnimation(p0, PlayerAnimation.HEADER, match.time + point0time);
			}
			else if (interceptPoint.vz > playerHeight - 0.5f)
			{
				match.AddPlayerAnimation(p0, PlayerAnimation.STANDING_HEADER, match.time + point0time);
			}
			else if (interceptPoint.vz > 0.5f)
			{
				match.AddPlayerAnimation(p0, PlayerAnimation.CHEST, match.time + point0time);
			}
			else
			{
				match.AddPlayerAnimation(p0, PlayerAnimation.CONTROL, match.time + point0time);
			}
			p0.appendRun(interceptPoint, 2, p0.maxSpeed(), point0time, 0, 1);

			cTeam otherTeam = p0.team.getOtherTeam();
			// Another block is requested only for an uncontested ball whose contact point has x of
			// opposite sign to the other team's goalDirection.
			if (block && (p1 == null) && (interceptPoint.vx * otherTeam.goalDirection < 0))
			{
				cPlayer blocker = otherTeam.block(p0, point0time);
			}
			
			string teamInPlay = p0.team.homeAway;
			if (challenge && (p1 != null))
			{
				if ((interceptPoint.vz > meConst.GetPlayerHeight(p1.currentVisual) - 0.2f) && (vDelta < 0) && heightCheck[p1.team.index])
				{
					match.AddPlayerAnimation(p1, PlayerAnimation.HEADER, match.time + point0time);
				}
				p1.appendRun(interceptPoint, 2, p1.maxSpeed(), point0time, 0, 1);
			}
			// A change of team in play makes this a takeball. When there was a challenger, the
			// loser is checked for a 50/50 foul on the winner.
			if (teamInPlay != this.team.homeAway)
			{
				action = 4; // takeball
				if (p1 != null)
				{
					createFoulCheck(p1, p0, tackleTypes.FIFTY_FIFTY, state);
				}
			}
			
			result.t = point0time;
			result.engineState = (int)Enums.engineTypes.PLAY;
			result.engineStateInfo = state;
			result.teamInPlay = teamInPlay;
			result.action = action;
			result.playerOnBall = p0.playerNum;
			return result;
		}
		cCollisionInfo collInfo = res.collInfo;
		System.Collections.Generic.Dictionary<string, object> handleCollInfoResult = createDeadBallEngineStateInfo(collInfo);
		// When the flight ends on the goal boundary on the side where x has the opposite sign to
		// the kicker's goalDirection, and the kicker is not a keeper, the ball is re-launched from
		// (0, 4, 0) with gravity 9.81. The result comes from resolving that new flight, with dive
		// and backPass cleared.
		if ((collInfo.hitBoundary) && (collInfo.boundaryInfo[0] == KEY.bGoal) && (this.teamPos != 1) && (this.team.goalDirection * collInfo.pPos.vx < 0))
		{
			//hit goal bar, move onwards
			interceptPoint = new v3d(0, 4, 0);
			projectile = this.calcFreeBall(interceptPoint, 9.81f);
			match.ball.kick(projectile, false, false);
			return this.interceptFreeBallNew(projectile, timeStep, pruneUp, challenge, block, ignore, throwin, false, false);
		}
		else
		{
			// Otherwise the ball goes dead. The engine state and its info come from
			// createDeadBallEngineStateInfo, and the kicker is recorded as the last player on the
			// ball.
			result.t = collInfo.t;
			result.engineState = (int)handleCollInfoResult["engineState"];
			result.engineStateInfo = (System.Collections.Generic.Dictionary<string, object>)handleCollInfoResult["engineStateInfo"];
			result.teamInPlay = this.team.homeAway;
			result.action = 7; //lostpossession
			result.playerOnBall = this.playerNum;
			return result;
		}
	}
	
	
	/// <summary>
	/// Judges a possible foul by interceptPlayer on tackledPlayer. It returns null when the two
	/// players are more than 2 apart at time 0, or when cReferee finds no foul. If there is a foul,
	/// it stops both players, pushes the fouled player away, slows the ball and sends a team-mate
	/// to fetch it. It returns a result whose state is a card, injury, penalty or free kick, timed
	/// to when the fetcher arrives.
	/// </summary>
	public cPlayResult checkFoul( cPlayer interceptPlayer, cPlayer tackledPlayer, tackleTypes tackleType )
	{
		cMatch match = this.soccerEngine.match;
		
		float timePoint = 0;

		float distanceBetweenPlayers = v3d.dist(tackledPlayer.getPosition(timePoint), interceptPlayer.getPosition(timePoint));
		if( distanceBetweenPlayers > 2)
			return null;
		
		var plRes = new cPlayResult();
		int kickState = 0;
		v3d foulPos = interceptPlayer.getPosition(timePoint);
		
		var tackledTeam = tackledPlayer.team;

		cSquad squad = interceptPlayer.team.squad;
		
		// The interceptor's yellow cards are passed in, so the referee can take earlier cards into
		// account.
		cFoulResult foulResult = cReferee.checkForFoul( this.soccerEngine, tackleType, tackledPlayer, interceptPlayer, timePoint, squad.getYCs(interceptPlayer.playerNum - 1) );
		
		if( match.seController.debugForcePenalty )
		{
			// A debug switch that moves the foul spot to x = -45 × the interceptor's
			// goalDirection.
			foulPos = new v3d( -45 * interceptPlayer.team.goalDirection, 0, 0 );
		}
		
		if( foulResult.isFoul > 0 )
		{
			plRes.t = 0.1f;
			plRes.engineState = (int)Enums.engineTypes.PLAY; // play
			plRes.engineStateInfo = new Dictionary<string, object>(){ {"type", System.String.Empty} }; //reset
			plRes.teamInPlay = interceptPlayer.team.homeAway;
			plRes.action = (int)Enums.actionTypes.TACKLE; //tackle
			plRes.playerOnBall = interceptPlayer.playerNum;
			
			// A penalty when the foul spot is inside the fouled team's penalty area by that team's
			// goalDirection, otherwise a free kick.
			if (soccerEngine.inPenaltyArea(foulPos, tackledPlayer.team.goalDirection))
			{
				kickState = (int)Enums.engineTypes.PENALTY; //penkick
			}
			else
			{
				kickState = (int)Enums.engineTypes.FREEKICK; //fkick
			}
			
			// These values, along with t, action, engineState and engineStateInfo set above, are
			// replaced before the method returns.
			plRes.teamInPlay = tackledTeam.homeAway;
			plRes.playerOnBall = match.prevPlayerOnBall;

			v3d interceptPos = interceptPlayer.getPosition(0);
			v3d fouledPos = tackledPlayer.getPosition(0);
			
			v3d ipV = interceptPlayer.getVelocity(0);
			v3d ifV = tackledPlayer.getVelocity(0);
			float fvlen = v3d.dist(ipV, ifV);

			// Adds a push of 4 along the line from the interceptor to the fouled player onto the
			// fouled player's velocity. Both players then run to a stop with the value 10.
			v3d disp = v3d.sub(fouledPos, interceptPos);
			v3d.normalize(disp);
			v3d.scale(disp, 4.0f);
			v3d.add(ifV, disp);
			
			interceptPlayer.playerMoved = true;
			interceptPlayer.run = new cRun(interceptPos, ipV);
			cRun.slowToStop(interceptPlayer.run, 10);
			
			tackledPlayer.playerMoved = true;
			tackledPlayer.run = new cRun(fouledPos, ifV);
			cRun.slowToStop(tackledPlayer.run, 10);
			
			float arriveTime = 3.0f;
			
			// Re-kicks the ball from where it is with 75% of its current velocity. Its position 3
			// s later is where the fetcher goes.
			p3d ballProj = new p3d(match.ball.getPosition(), v3d.scale(match.ball.getVelocity(timePoint), 0.75f));
			match.ball.kick(ballProj, false, true);
			v3d fetchPoint = match.ball.getPosition(arriveTime);
			// The fouled player is excluded from the search, so a team-mate fetches the ball.
			int fetcherNum = tackledTeam.getClosePlayer( fetchPoint, 0, new List<int> {tackledPlayer.playerNum} );
			cPlayer fetcher = tackledTeam.players[fetcherNum];
			// The restart waits at least 3 s, or longer if the fetcher's jog takes more time.
			arriveTime = System.Math.Max(arriveTime, fetcher.move( fetchPoint, 1, soccerEngine.movement.jogSpeed ));

			var injProps = new cInjuryProps
			{
				teamPos = tackledPlayer.teamPos,
				playerHeight = tackledPlayer.attributes.height,
				height = 0.1f,
				danger = foulResult.dangerLevel
			};
			
			int foulState = 0;
			var foulInfo = new Dictionary<string, object>();
			
			// When the referee reacts, the engine waits in CARD_PENDING with the restart kind and
			// card state stored in the info, and the referee runs to the spot. Otherwise the
			// engine goes straight to the free kick or penalty.
			if( foulResult.refState != RefState.None )
			{
				foulState = (int)Enums.engineTypes.CARD_PENDING;
				foulInfo = new Dictionary<string, object>
				{
					{ "type", "card" },
					{ "t", match.time },
					{ "foulPos", foulPos },
					{ "kickState", kickState },
					{ "cardState", foulResult.cardState },
					{ "team", interceptPlayer.team.homeAway },
					{ "playerNum", interceptPlayer.playerNum },
					{ "fouledNum", tackledPlayer.playerNum }
				};
				
				match.referee.runToFoulPos(foulPos, arriveTime);
			}
			else
			{
				foulState = kickState;
				foulInfo.Add("type", "foul");
				foulInfo.Add("t", match.time);
				foulInfo.Add("foulPos", foulPos);
			}

				// Any injury takes precedence as the engine state. The foul state and its info are
				// kept inside the injury info under "foulEs" and "foulEsi".
				var injRes = interceptPlayer.checkForInjury( injProps, tackledPlayer, interceptPlayer );
				if( (bool)injRes["isInjured"] )
				{
                    tackledPlayer.injuryFreshness(0.05f + soccerEngine.rand.Float() * 0.05f);
					plRes.engineState = (int)Enums.engineTypes.INJURY; //injury
					plRes.engineStateInfo = new Dictionary<string, object>
					{
						{ "type", "inj" },
						{ "injID", (int)injRes["injID"] },
						{ "injLen", (int)injRes["injLen"] },
						{ "foulPos", foulPos },
						{ "team", tackledTeam.homeAway },
						{ "playerNum", tackledPlayer.playerNum },
						{ "foulEs", foulState },
						{ "foulEsi", foulInfo }
					};
					
					match.AddPlayerAnimation(tackledPlayer, PlayerAnimation.FOULED, match.time);
				}
				else
				{
					plRes.engineState = foulState;
					plRes.engineStateInfo = foulInfo;
					match.AddPlayerAnimation(tackledPlayer, PlayerAnimation.FALL_OVER, match.time);
				}


			cFormationOptions options = new cFormationOptions()
			{
				speed = 4
			};
			// Moves the interceptor into formation around the foul spot for the fouled team, at
			// speed 4.
			interceptPlayer.formationsToPos(foulPos, tackledPlayer.team.homeAway, options);

			plRes.t = arriveTime;
			plRes.action = 9;
			plRes.teamInPlay = tackledPlayer.team.homeAway;
			plRes.playerOnBall = fetcherNum;
			return plRes;
		}
		return null;
	}

	//finds closest players on teams
	public cPlayer[] findNearestPlayer( v3d point )
	{
		cMatch match = this.soccerEngine.match;

		List<int> ignore = new List<int>{1};
		
		var p0 = match.teams["home"].getClosestPlayer(point, 0, ignore);
		var p1 = match.teams["away"].getClosestPlayer(point, 0, ignore);
		
		// When the distances are equal, the home player stays first.
		if( p0.dist > p1.dist )
		{
			var t = p0;
			p0 = p1;
			p1 = t;
		}
		
		return new cPlayer[]{p0.player, p1.player};
	}
	
	/// <summary>
	/// Works through a pending event in the match's engineStateInfo. A "checkFoul" entry runs
	/// checkFoul with the tackler taken from the team other than "fouledTeam". An offside "type"
	/// starts a free kick for the other team, with that team's position-1 player on the ball. The
	/// "type" key is only looked at when there is no "checkFoul" key, and null is returned when
	/// nothing applies.
	/// </summary>
	public cPlayResult checkDelayedEvents()
	{
		cMatch match = this.soccerEngine.match;
		var esi = match.engineStateInfo;
		cPlayResult plRes = null;
		if (esi != null)
		{
			if (esi.ContainsKey("tackleLoser"))
			{
				var opponent = (cPlayer)esi["tackleLoser"];
			}

			if(esi.ContainsKey("checkFoul"))
			{
				var tackler = match.teams[soccerEngine.otherTeam((string)esi["fouledTeam"])].players[(int)esi["foulTackler"]];
				var tackled = match.teams[(string)esi["fouledTeam"]].players[(int)esi["foulTackled"]];

				var tackleType = (tackleTypes)esi["tackleType"];

				if( tackler != null && tackled != null )
				{
					var foulRes = this.checkFoul(tackler, tackled, tackleType );
					if( foulRes != null)
						return foulRes;
				}
			}

			else if (esi.ContainsKey("type"))
			{
				if ((string)esi["type"] == "offside")
				{
					plRes = new cPlayResult();
					plRes.t = 0.01f;
					plRes.engineState = (int)Enums.engineTypes.FREEKICK; //fkick
					plRes.engineStateInfo = esi;
					plRes.teamInPlay = this.soccerEngine.otherTeam(team.homeAway);
					plRes.playerOnBall = team.getOtherTeam().teamPos[1].playerNum;
					plRes.action = 18; //'toidle'
					return plRes;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// If the player is moving at speed 2 or more and passPos is more than 90° from his running
	/// direction, he dribbles towards passPos instead of kicking. If that dribble loses the ball
	/// near the goal point used here, a random long ball is tried as well. It returns null when the
	/// action can go ahead as planned.
	/// </summary>
	public cPlayResult checkFacing( int action, v3d passPos )
	{
		cMatch match = cMatch.instance;
		cPlayResult playResult = null;

		//check if player is facing opposite direction to action, and turn him around...
		if( v3d.length(this.startVelocity) < 2)
		{
			return null;
		}
		
		v3d disp = v3d.sub(passPos, this.startPosition);

		float passDirectionAngle = Mathf.Atan2(disp.vy, disp.vx);
		float currentDirectionAngle = Mathf.Atan2(this.startVelocity.vy, this.startVelocity.vx);
		// The difference between the two angles is wrapped into -π..π. For example, 170° minus
		// -170° is 340°, which becomes -20°, so the player keeps running without turning.
		float diffAngle = passDirectionAngle - currentDirectionAngle;
		if( diffAngle > Mathf.PI )
		{
			diffAngle -= 2 * Mathf.PI;
		}
		else if( diffAngle < -Mathf.PI )
		{
			diffAngle += 2 * Mathf.PI;
		}
		
		//this decides whether to dribble or turn
		if( Mathf.Abs(diffAngle) > 0.5 * Mathf.PI )
		{
			match.debugAction = "DRIBBLE";
			var dribbleInfo = new Dictionary<string, object>
			{
				{ "action", (int)Enums.actionTypes.DRIBBLE },
				{ "direction", v3d.normalize(disp) }
			};

			Dictionary<string, object> longBallInfo;
			playResult = dribble(dribbleInfo);

			//see if player spotted a goalmouth to blast at
			if( playResult.teamInPlay != this.team.homeAway )
			{
				v3d pos = this.getPosition(0);
				if( v3d.dist(pos, new v3d(-52 * this.team.goalDirection, 0, 0)) < 20 )
				{
					// The long-ball target starts with x in -40..-30 and y in 40..50. y is flipped
					// to the player's side, and when the player is within 5 of the centre line at
					// x × goalDirection > 48, x is redrawn in -40..-20. pitchPos then converts the
					// target for the team's direction.
					v3d ctr = new v3d(-40.0f + (this.soccerEngine.rand.Float() * 10.0f), 40.0f + (this.soccerEngine.rand.Float() * 10.0f), 0);
					if( pos.vy * this.team.goalDirection < 0 )
					{
						ctr.vy *= -1;
					}

					if( Math.Abs(pos.vy) < 5 && pos.vx * this.team.goalDirection > 48)
					{
						ctr.vx = -40 + (this.soccerEngine.rand.Float() * 20.0f);
					}
					
					ctr = v3d.pitchPos(this.team.goalDirection, ctr);
					longBallInfo = new Dictionary<string, object>
					{
						{ "action", (int)Enums.actionTypes.LONGBALL },
						{ "passPos", ctr },
						{ "curl", this.getCrossCurl(ctr) },
						{ "radius", 10.0f }
					};
					playResult = longBall(longBallInfo);
				}
			}
		}

		return playResult;
	}
	
	public void pause( float time )
	{
		// The player runs to a stop with the value 8, then stands still at his stop position for
		// the given time. The run's stop time is pushed back by that amount.
		this.run = cRun.runToStop(this.getPosition(0), this.getVelocity(0), 8);
		cRun.addSection(this.run, this.run.stop, this.getPosition(this.run.stop), new v3d(0, 0, 0));
		this.run.stop += time;

		this.playerMoved = true;
	}

	/// <summary>
	/// Takes one decision for the player on the ball. First the other team may slide-tackle and
	/// standOff is cleared. Then a pending foul or offside in engineStateInfo is handled as in
	/// checkDelayedEvents. Otherwise the action from selectAction(1) is dispatched, and an action
	/// not matched here returns the empty cPlayResult created at the start.
	/// </summary>
	public cPlayResult orchestrate()
	{
		cMatch match = this.soccerEngine.match;
		var esi = match.engineStateInfo;
		
		cPlayResult playRes = new cPlayResult();
		
		this.team.getOtherTeam().botSlideTackle();

		standOff = false;

		if (esi != null)
		{
			if( esi.ContainsKey("checkFoul") )
			{
				var tackler = match.teams[soccerEngine.otherTeam((string)esi["fouledTeam"])].players[(int)esi["foulTackler"]];
				var tackled = match.teams[(string)esi["fouledTeam"]].players[(int)esi["foulTackled"]];
				var tackleType = (tackleTypes)esi["tackleType"];

				if( tackler != null && tackled != null )
				{
					var foulRes = this.checkFoul( tackler, tackled, tackleType );
					if( foulRes != null)
						return foulRes;
				}
			}

			else if (esi.ContainsKey("type"))
			{
				if ((string)esi["type"] == "offside")
				{
					playRes.t = 0.01f;
					playRes.engineState = (int)Enums.engineTypes.FREEKICK; //fkick
					playRes.engineStateInfo = esi;
					playRes.teamInPlay = this.soccerEngine.otherTeam(this.team.homeAway);
					playRes.playerOnBall = team.getOtherTeam().teamPos[1].playerNum;
					playRes.action = 18; //'toidle'
					return playRes;
				}
			}
		}

		var info = selectAction(1);
		var action = (int)info["action"];

		if( action == (int)Enums.actionTypes.SHOOT /*shoot*/)
		{
			// A shot aimed at x = 52 × goalDirection still goes through the facing check, so a
			// player running the wrong way dribbles instead.
			playRes = checkFacing((int)Enums.actionTypes.SHOOT, new v3d(52 * team.goalDirection, 0, 0));
			
			if( playRes == null )
			{
				match.debugAction = "SHOOT";
				playRes = shoot( new Dictionary<string, object>() );

				// If the shot left the player with no run, he pauses for 2 s.
				if( !hasRun() )
				{
					pause(2);
				}
			}
		}
		else if( action == (int)Enums.actionTypes.DRIBBLE /*dribble*/)
		{
			match.debugAction = "DRIBBLE";
			playRes = dribble(info);
		}
		else if( action == (int)Enums.actionTypes.CONTROL /*control*/)
		{
			match.debugAction = "CONTROL";
			playRes = control(info);
		}
		else if( action == (int)Enums.actionTypes.PASS /*pass*/)
		{
			match.debugAction = "PASS";
			playRes = this.pass(info);
		}
		else if( action == (int)Enums.actionTypes.LONGBALL /*longball*/)
		{
			playRes = checkFacing(action, (v3d)info["passPos"]);
			
			if( playRes == null )
			{
				match.debugAction = "LONG_BALL";
				// Long balls default pruneUp to the kicker's team unless info already sets it.
				if( !info.ContainsKey("pruneUp") )
				{
					info.Add("pruneUp", team.homeAway);
				}
				playRes = longBall(info);

				if( !hasRun() )
				{
					pause(2);
				}
			}
		}
		else if( action == 15 /*spaceball*/)
		{
			playRes = checkFacing((int)Enums.actionTypes.LONGBALL, (v3d)info["passPos"]);
			
			if( playRes == null )
			{
				match.debugAction = "SPACE_BALL";
				// Dictionary.Add throws if info already holds "pruneUp", so the space-ball info
				// must not contain it.
				info.Add("pruneUp", team.homeAway);

				if( (bool)info["alongGround"] )
				{
					playRes = spaceBallAlongGround(info);
				}
				else
				{
					playRes = longBall(info);
									
					if( !hasRun() )
					{
						pause(2);
					}
				}
			}
		}
		else if( action == 12 /*holdball*/)
		{
			match.debugAction = "HOLD_BALL";
			playRes = holdBall(info);
		}
		else if( action == 16 /*standoff*/)
		{
			match.debugAction = "STANDOFF";
			playRes = standoff(info);
		}
		else if( action == 14 /*attempt catch*/)
		{
			match.debugAction = "CATCH_BALL";
			playRes = keeperCatchBall( 0, false );
		}

		return playRes;
	}

	/// <summary>
	/// Reads the optional keys distLimit (default 1000), pruneUp (default empty), angle (default
	/// π/6, which is 30°) and curl. It needs "passPos" and "radius". It plays the kick through
	/// longKick, records the pass animation at full power, updates form and returns an offside
	/// result if there is one. Otherwise it returns the flight result, with its action replaced by
	/// "subAction" when that key is given.
	/// </summary>
	public cPlayResult longBall( Dictionary<string, object> info )
	{
		float distLimit = 1000;
			if( info.ContainsKey("distLimit") )
				distLimit = (float)info["distLimit"];
			
		string pruneUp = string.Empty;
		if( info.ContainsKey("pruneUp") )
			pruneUp = (string)info["pruneUp"];
		
		float angle = Mathf.PI / 6;
		if( info.ContainsKey("angle") )
			angle = (float)info["angle"];

		v3d curl = null;
		if( info.ContainsKey("curl") )
			curl = (v3d)info["curl"];

		cPlayResult playResult = this.longKick((v3d)info["passPos"], angle, (float)info["radius"], pruneUp, null, curl, false, distLimit);

		bool succeeded = false;
		if( playResult.action == (int)Enums.actionTypes.PASS && playResult.teamInPlay == this.team.homeAway )
		{
			succeeded = true;
		}
		
		cPlayerAnimation playerAnim = new cPlayerAnimation(this, PlayerAnimation.PASS, this.soccerEngine.match.time);
		playerAnim.power = 1;
		playerAnim.targetPos = v3d.clone((v3d)info["passPos"]);
		this.soccerEngine.match.AddPlayerAnimation(playerAnim);

		this.updateForm(3, succeeded, 1, 0.5f, 0.5f);

		// Unlike pass, the offside check runs whether or not the ball was kept.
		cPlayResult offsidePlayResult  = this.team.checkOffsideNew(this, playResult.playerOnBall, playResult.teamInPlay, playResult.t);
		if( offsidePlayResult != null )
			return offsidePlayResult;

		if( info.ContainsKey("subAction") )
		{
			playResult.action = (int)info["subAction"];
		}

		return playResult;
	}

	/// <summary>
	/// Kicks a lofted ball at a random point up to radius from vTarget. The target is reflected
	/// back inside x = ±52 and, when clampWidth is set, held within y = ±38. The launch angle is
	/// derived from distance when angle is negative, and the target is shortened to distLimit when
	/// needed. The flight is then resolved with a 4/60 s step.
	/// </summary>
	public cPlayResult longKick( v3d vTarget, float angle = -1, float radius = 0,
		string pruneUp = "", List<cPlayer> ignorePlayers = null, v3d curl = null, bool clampWidth = false, float distLimit = 1000, bool throwin = false )
	{
		cMatch match = this.soccerEngine.match;
		var ball = match.ball;
		v3d pos = ball.getPosition(0);
		
		v3d vPos = v3d.add(vTarget, this.soccerEngine.rand.randXY(this.soccerEngine.rand.Float() * radius), true);
		
		if( Math.Abs(vPos.vx) > 52 )
		{
			// Reflects x about the target's x, giving 2 × target.vx - vx. For example, a target at
			// 50 with a random point at 54 becomes 46.
			vPos.vx -= 2 * (vPos.vx - vTarget.vx);
		}

		if( clampWidth )
		{
			var maxW = 39f;
			if( vPos.vy > maxW )
			{
				vPos.vy = maxW - 1;
			}
			else if( vPos.vy < -maxW )
			{
				vPos.vy = 1 - maxW;
			}
		}

		var dist = v3d.dist(pos, vPos);
		
		if( angle < 0 )
		{
			//vary angle dependent on distance
			angle = (dist - 15) / 40 * Mathf.PI / 6;
			if( angle < v3d.degToRad(15) )
			{
				angle = v3d.degToRad(15);
			}
			else if( angle > Mathf.PI / 6 )
			{
				angle = Mathf.PI / 6;
			}
		}
		
		// The angle above comes from the distance before this shortening. A target beyond
		// distLimit is pulled back along the same line to exactly distLimit.
		if( dist > distLimit )
		{
			var toTarget = v3d.sub(vPos, pos);
			toTarget = v3d.scale(toTarget, distLimit / dist);
			vPos = v3d.add(toTarget, pos);
		}

		var projInfo = this.calcKickFromAngle(angle, pos, vPos, 9.81f, curl);
		ball.kick(projInfo, false, false);
		return this.interceptFreeBallNew(projInfo, 4 / 60f, pruneUp, true, true, ignorePlayers, throwin);
	}
	
	/// <summary>
	/// Pushes the ball to info["pos"] so that it arrives after info["time"] seconds, and moves the
	/// player there. A slow arrival stretches the hold, while an approaching info["block"] player
	/// cuts it short. It returns a holdball result at the end of the hold, or a dead-ball result if
	/// the ball's path hits a boundary before then.
	/// </summary>
	public cPlayResult holdBall(Dictionary<string, object> info )
	{
		cPlayResult playResult = new cPlayResult();
		cMatch match = this.soccerEngine.match;
		cBall ball = match.ball;
	
		v3d holdPos = (v3d)info["pos"];
		float holdTime = (float)info["time"];
		cClosestPlayer closePlayer = (cClosestPlayer)info["block"];

		this.move(holdPos, 1);

		v3d ballPos = ball.getPosition(0);

		float friction = 0.8f;
		float delta =  4 / 60f;
		
		// At least 0.1 s, so the speed calculation below never divides by a zero
		// distance-per-speed.
		if( holdTime < 0.1f )
		{
			holdTime = 0.1f;
		}
		float mass = ball.movement.mass;
		float decay = friction / mass;
		
		// Distance covered per unit of starting speed when drag decays speed as e^(-decay*t): (1 -
		// e^(-decay*t)) / decay. With decay = 2 and holdTime 1, distPerSpeed ≈ 0.432, so a 5 m gap
		// needs kickSpeed ≈ 11.6.
		float distPerSpeed = (1 - (float)Math.Pow(Math.Exp(1), -(decay * holdTime))) / decay;
		v3d disp = v3d.sub(holdPos, ballPos);
		float dist = v3d.length(disp);
		// Starting speed that brings the ball to holdPos at holdTime. It is floored at 0.1 so the
		// kick never has zero speed.
		float kickSpeed = dist / distPerSpeed;
		if( kickSpeed < 0.1f )
		{
			kickSpeed = 0.1f;
		}
		
		p3d ballProj = this.calcKick(holdPos, new cRange(kickSpeed, kickSpeed), 0, null, friction, friction, true);
		ball.kick(ballProj, false, false);

		float endSpeed = v3d.length(ball.getVelocity(holdTime));

		// If the ball is nearly stopped at the end of the hold, the hold is extended by 0.5 to 1.5
		// s.
		if( endSpeed < 1 )
		{
			holdTime += 0.5f + this.soccerEngine.rand.Float();
		}

		if( closePlayer != null )
		{
			var closer = closePlayer.player;
			if( closer != null)
			{
				closer.move(holdPos, 1, closer.maxSpeed());
				// The hold ends 0.2 s before the blocker arrives, but never sooner than 0.1 s.
				if( holdTime > closer.run.stop - 0.2f)
				{
					holdTime = closer.run.stop - 0.2f;
				}
				
				if( holdTime < 0.1f )
				{
					holdTime = 0.1f;
				}
			}
		}

		// The ball path is sampled at 4/60 s up to the hold time and checked for collisions. Any
		// hit turns the result into a dead-ball state at the moment of that hit.
		v3d[] posList = ballProj.genPoints(ball, holdTime, delta);
		cCollisionInfo collInfo = p3d.collidePoints(posList, ball, ball.posListLength, true, delta);
		if( collInfo != null )
		{
			var deadBallInfo = this.createDeadBallEngineStateInfo(collInfo);
			playResult.t = collInfo.t;
			playResult.engineState = (int)deadBallInfo["engineState"];
			playResult.engineStateInfo = (System.Collections.Generic.Dictionary<string, object>)deadBallInfo["engineStateInfo"];
			playResult.teamInPlay = this.team.homeAway;
			playResult.action = 12; //holdball
			playResult.playerOnBall = this.playerNum;
			return playResult;
		}
		
		playResult.t = holdTime;
		playResult.engineState = (int)Enums.engineTypes.PLAY;
		playResult.engineStateInfo = null;
		playResult.teamInPlay = this.team.homeAway;
		playResult.action = 12; //holdball
		playResult.playerOnBall = this.playerNum;
		return playResult;
	}

}
}
