namespace cyberio {
  using System.Collections.Generic;
  using UnityEngine;
  using Enums;

  public partial class cPlayer {
    public cPlayResult shoot(Dictionary<string, object> options) {
      var result = new cPlayResult();
      var match = soccerEngine.match;
      int goalDirection = team.goalDirection;
      if (options.ContainsKey("goalDirection")) {
        goalDirection = (int)options["goalDirection"];
      }
      var forceMiss = false;
      if (options.ContainsKey("forceMiss")) forceMiss = (bool)options["forceMiss"];
      var ball = match.ball;
      var ballPos = ball.getPosition(0);
      var ballVel = ball.getVelocity(0);
      var shotInfo = new Dictionary<string, object> { { "type", "shot" } };
      var engineInfo = new Dictionary<string, object> { { "type", "shot" } };
      var places = soccerEngine.places;
      var stadDim = soccerEngine.matchSetup.dimensions;
      var shotOnTarget = false;
      var countAsShot = true;
      string otherTeam = soccerEngine.otherTeam(team.homeAway);
      cTeam oTeam = soccerEngine.match.teams[otherTeam];
      cPlayer opKeeper = oTeam.teamPos[1];
      SeFixtureInfo.SePlayerInfo oPAttr = opKeeper.getCurrentAttributes();
      int action = (int)Enums.actionTypes.SHOOT;
      int engineState = 0;
      Dictionary<string, object> deadBallEngineStateInfo = null;
      float timeOffset = 0f;
      int specialType = 1;
      if(options.ContainsKey("specialType")) {
        specialType = (int)options["specialType"];
      }
      bool penalty = options.ContainsKey("specialType") && (int)options["specialType"] == 3;
      const float scale = 52f;
      const float timeStep = 0.0333333f;
      var goal = new v3d(scale * goalDirection, 0, 0f);
      var ball_to_goal = v3d.sub(goal, ballPos, true);
      float ballToGoalLen = v3d.length(ball_to_goal);
      var ignorePlayers = new List<int>();
      if(options.ContainsKey("ignorePlayers")) {
        ignorePlayers = (List<int>)options["ignorePlayers"];
      }
      bool shootout = false;
      if(options.ContainsKey("shootout")) {
        shootout = (bool)options["shootout"];
      }
      int shotType = selectShotType();
      float finishing = attributes.finishing;
      cShotAimRes shotAimInfo = null;
      v3d shotDestination = null;
      if(specialType == 2) { // freekick
        shotAimInfo = selectFreekickAim(ballPos, goalDirection);
        shotDestination = shotAimInfo.pos;
      }
      else {
        shotAimInfo = selectShotAim(goalDirection, ball_to_goal, ballToGoalLen, shotType, specialType, shootout);
        // aim_dir runs from the intended aim point to the error-laden point; scaling it below
        // shrinks the shot error, so the destination lies between aimPos and pos.
        v3d aim_dir = v3d.sub(shotAimInfo.pos, shotAimInfo.aimPos, true);
        var playersToPoint = oTeam.firstToPoint(ballPos, new List<int> { oTeam.teamPos[1].playerNum });
        // The keeper's intercept time is tripled so that he weighs less than outfield players when
        // judging how much time the shooter has.
        float keeperTime = oTeam.teamPos[1].getInterceptPointTime(ballPos) * 3;
        float minTime = System.Math.Min(playersToPoint.time, keeperTime);
        // Pressure time is clamped to 0.2..0.8 s and mapped to x in 0..1; scaleAdj then runs from
        // 1 (under pressure, full error) down to 0.2. Example: t=0.5 gives x=0.5 and scaleAdj=0.6.
        float t = System.Math.Min(0.8f, System.Math.Max(0.2f, minTime));
        float x = (t - 0.2f) / 0.6f;
        float scaleAdj = 1f - (x * 0.8f);
        // A shot straight after a control, header, clearance or goalie throw-out keeps only 30% of
        // the aim error, whatever the pressure.
        if(match.prevAction == (int)Enums.actionTypes.CONTROL || match.prevAction == (int)Enums.actionTypes.HEADER ||
            match.prevAction == (int)Enums.actionTypes.CLEARANCE || match.prevAction == (int)Enums.actionTypes.GOALIE_THROWOUT) {
          scaleAdj = 0.3f;
        }
        v3d.scale(aim_dir, scaleAdj, false);
        shotDestination = v3d.add(shotAimInfo.aimPos, aim_dir, true);
        // A sideways error past 15 is replaced with a random 7..15 on the same side, so a wild
        // shot still lands near the goal area.
        if(System.Math.Abs(shotDestination.vy) > 15f) {
          shotDestination.vy = (7f + (soccerEngine.rand.Float() * 8f)) * System.Math.Sign(shotDestination.vy);
        }
        // A destination higher than 8 is pulled down to a random height between 4 and 8.
        if(shotDestination.vz > 8) {
          shotDestination.vz = 4f + (soccerEngine.rand.Float() * 4f);
        }
      }
      if(match.seController.debugNoShotError) {
        shotDestination = shotAimInfo.aimPos;
      }
      // A forced miss goes either just over the bar (height 2.52..3.02) or wide of a post
      // (3.8..4.3 sideways), on a random side.
      if(forceMiss) {
        if(soccerEngine.rand.Float() > 0.5f) {
          shotDestination = new v3d(52 * goalDirection, shotDestination.vy, 2.52f + (soccerEngine.rand.Float() * 0.5f));
        }
        else {
          shotDestination = new v3d(52 * goalDirection, 3.8f + (soccerEngine.rand.Float() * 0.5f), soccerEngine.rand.Float() * 3);
        }
        if(soccerEngine.rand.Float() > 0.5f) {
          shotDestination.vy *= -1f;
        }
      }
      // The aim routine may change the shot type, so the value chosen earlier is replaced before
      // it is used.
      float ballSpeed = shotAimInfo.speed;
      shotType = shotAimInfo.shotType;
      engineInfo["aimPos"] = shotAimInfo.aimPos;
      engineInfo["shotType"] = shotType;
      // The aim point and shot type are published to the match before the kick, so later steps can
      // read them.
      match.engineStateInfo = engineInfo;
      var dest_dir = v3d.sub(shotDestination, ballPos, true);
      float shotAngle = getShotAngle(ballToGoalLen, dest_dir);
      v3d shotCurl = new v3d(0, 0, 0);
      // Curl is only added for non-volleys from more than 18 out.
      if(shotType != (int)Enums.shotType.VOLLEY && ballToGoalLen > 18f && !match.seController.debugNoShotCurl) {
        if(specialType == 2) { // freekick
          shotCurl = new v3d((System.Math.Sign(ballPos.vy * goalDirection) * -0.6f + 0.6f * finishing * soccerEngine.rand.Float()) * 15, 0, 0);
        }
        else {
          float curlSign = 0;
          // dstAngle is the shooter's angle off the goal line axis in degrees. Below 70 the curl
          // follows the side of the destination; from wider angles it bends by the shooter's side
          // of the pitch.
          float dstAngle = (float)System.Math.Atan2(System.Math.Abs(ball_to_goal.vy), System.Math.Abs(ball_to_goal.vx)) / 3.1415927f * 180f;
          if(dstAngle < 70f) {
            curlSign = System.Math.Sign(shotDestination.vy);
          }
          else {
            curlSign = (System.Math.Sign(ballPos.vy) * team.goalDirection);
          }
          shotCurl = new v3d((0.2f + 0.6f * finishing * soccerEngine.rand.Float()) * curlSign * 5, 0, 0);
        }
      }
      string interceptBy = "team";
      var shotKick = calcKick(shotDestination, new cRange(ballSpeed, ballSpeed), shotAngle, shotCurl, 0.1f, 0.1f, false);
      match.ball.kick(shotKick, false, false);
      v3d[] shotPts = shotKick.genPoints(ball, 6, timeStep, false);
      cCollisionInfo collInfo = p3d.collidePoints(shotPts, ball, ball.posListLength, true, timeStep, 0);
      // The shot counts as on target when it reaches the goal boundary, when it hits the bar
      // moving down, or when it hits a post moving back toward the centre, all only while
      // travelling toward goal.
      if(collInfo != null) {
        if(collInfo.hitBoundary && collInfo.boundaryInfo[0] == KEY.bGoal) {
          shotOnTarget = true;
        }
        if(collInfo.postIndex > -1 && collInfo.pVel.vx * goalDirection > 0) {
          if(collInfo.postIndex == KEY.postsBar) {
            if(collInfo.pVel.vz < 0) {
              shotOnTarget = true;
            }
          }
          else {
            if(collInfo.pVel.vy * collInfo.pPos.vy < 0) {
              shotOnTarget = true;
            }
          }
        }
      }
      engineState = (int)Enums.engineTypes.PLAY;
      int playerWithBall = playerNum;
      string playerWithBallTeam = team.homeAway;
      updateForm((int)Enums.actionTypes.SHOOT, shotOnTarget, 0.5f, 1.5f, 1.5f);
      var ptsIndex = p3d.prunePoints(shotPts, ball.posListLength);
      cInterception icept = null;
      // interceptBy is fixed to "team" here, so the keeper-only branch is never taken.
      if(interceptBy == "team") {
        icept = oTeam.checkInterception(shotPts, ptsIndex, timeStep, ptsIndex.Count - 1, 0, ignorePlayers);
      }
      else if(interceptBy == "keeper") {
        float iceptIndex = opKeeper.interceptPointList(ptsIndex, shotPts, ptsIndex.Count - 1, timeStep, 0.1f, opKeeper.maxSpeed());
        if(iceptIndex >= 0) {
          icept = new cInterception(opKeeper, (int)iceptIndex);
        }
      }
      // A boundary hit other than the goal means the ball went out, and an interception is then
      // ignored.
      var invalidShot = collInfo != null && collInfo.hitBoundary && !(collInfo.boundaryInfo[0] == KEY.bGoal);
      var anim = new cPlayerAnimation(this, PlayerAnimation.SHOOT, match.time);
      anim.power = 1f;
      anim.targetPos = v3d.clone(shotDestination);
      match.AddPlayerAnimation(anim);
      // icept is dereferenced without a null check, so checkInterception must always return an
      // object; an index of 0 or less means no interception.
      if(icept.index > 0 && interceptBy != string.Empty && !invalidShot) {
        if(team.homeAway == "home") {
          match.debugCepts[0]++;
        }
        else {
          match.debugCepts[1]++;
        }
        cPlayer interceptPlayer = icept.player;
        int iceptPtsIndex = ptsIndex[icept.index];
        // A block within 7 points (about 0.23 s), or within 11 points from more than 23 out, is
        // not counted as a shot.
        if(iceptPtsIndex < 7 ||
            ((scale - ball.getPosition(0).vx * goalDirection) > 23f && iceptPtsIndex < 11)) {
          countAsShot = false;
        }
        // Point indices are 1/30 s apart, so index 15 gives a time offset of 0.5 s.
        timeOffset = iceptPtsIndex * timeStep;
        interceptPlayer.removeRun();
        interceptPlayer.move(shotPts[iceptPtsIndex], run_type.POSITIONED, interceptPlayer.maxSpeed(), timeOffset, 0, 1);
        playerWithBall = interceptPlayer.playerNum;
        playerWithBallTeam = oTeam.homeAway;
        // A keeper interception becomes a save state; any other player's interception is treated
        // as a tackle.
        if(interceptPlayer == opKeeper) {
          engineState = (int)Enums.engineTypes.SAVE;
          var players = new cPlayerID[] { new cPlayerID(match.playerOnBall, match.teamInPlay),
          new cPlayerID(match.prevPlayerOnBall, match.prevTeamInPlay) };
          shotInfo.Add("players", players);
          if(ball.getPosition(timeOffset).vy > 0.5f) {
            CalculateKeeperDiveAnimation(opKeeper, shotPts[iceptPtsIndex], match.time, match.time + timeOffset, false);
          }
          else {
            CalculateKeeperDiveAnimation(opKeeper, shotPts[iceptPtsIndex], match.time, match.time + timeOffset, false);
          }
        }
        else {
          engineState = (int)Enums.engineTypes.TACKLED;
          shotInfo["type"] = "tackle";
          shotInfo["interceptVel"] = new v3d(0, 0, 0);
        }
      }
      else {
        // When the keeper dive produces a save, checkDive has already filled result, so it is
        // returned straight away.
        if(collInfo != null && opKeeper.checkDive(collInfo, result, goalDirection, ptsIndex, timeStep, penalty, shotOnTarget)) {
          if(specialType == 3) {
            result.engineStateInfo["shotInfo"] = 2;
          }
          result.engineStateInfo.Add("shotOnTarget", shotOnTarget);
          result.engineStateInfo.Add("countAsShot", true);
          result.action = action;
          return result;
        }
        else if(collInfo != null) {
          timeOffset = collInfo.t;
          deadBallEngineStateInfo = createDeadBallEngineStateInfo(collInfo);
          engineState = (int)deadBallEngineStateInfo["engineState"];
          // A shot from more than 22 out that ends more than 8 wide of centre is not counted as a
          // shot.
          if((scale - ball.getPosition(0).vx * goalDirection) > 22f && System.Math.Abs(collInfo.pPos.vy) > 8)
            countAsShot = false;
          shotInfo = (Dictionary<string, object>)deadBallEngineStateInfo["engineStateInfo"];
          if(engineState == (int)Enums.engineTypes.CROSSBAR) {
            match.AddPlayerAnimation(this, PlayerAnimation.GET_UPSET, match.time + timeOffset);
          }
        }
        else {
          // When there is no collision and no interception, the ball runs free and the first
          // player to reach it takes over.
          result = interceptFreeBallNew(shotKick, timeStep, string.Empty);
          if(specialType == 3) {
            result.engineStateInfo["shotInfo"] = 2;
          }
          result.engineStateInfo.Add("shotOnTarget", shotOnTarget);
          result.engineStateInfo.Add("countAsShot", countAsShot);
          result.action = action;
          return result;
        }
      }
      if(specialType == 3) {
        shotInfo["shotInfo"] = 2;
      }
      shotInfo.Add("shotOnTarget", shotOnTarget);
      shotInfo.Add("countAsShot", countAsShot);
      result.t = timeOffset;
      result.engineState = engineState;
      result.engineStateInfo = shotInfo;
      result.teamInPlay = playerWithBallTeam;
      result.action = action;
      result.playerOnBall = playerWithBall;
      return result;
    }

    /// <summary>
    /// Returns true only when the keeper gets within save range of the ball; result is filled in
    /// only in that case. idxList is dereferenced only on penalties, so it may be null otherwise.
    /// </summary>
    public bool checkDive(cCollisionInfo collInfo, cPlayResult result, int goalDirection, List<int> idxList = null, float timeStep = 0.0333333f, bool penalty = false, bool shotOnTarget = true) {
      var minInPen = 0.1f;
      var maxInPen = 0.7f;
      var minSpot = 1f;
      var maxSpot = 4f;
      var stadDim = soccerEngine.matchSetup.dimensions;
      var places = soccerEngine.places;
      var match = soccerEngine.match;
      float scale = 52f;
      if(result.engineStateInfo == null) {
        result.engineStateInfo = new Dictionary<string, object>();
      }
      bool asSave = false;
      SeFixtureInfo.SePlayerInfo pinfo = getCurrentAttributes();
      var ptsBP = match.ball.posList;
      float postHeight = stadDim.goal.vz;
      var posInPit = collInfo.pPos;
      int side = 0;
      // The side index picks the posts for the goal at positive or negative x.
      if(posInPit.vx > 0) side = 1;
      var frontPost = places.frontPost[side];
      var backPost = places.backPost[side];
      float bound = 0.5f;
      // A target is in the goal when it lies between the posts, widened by 0.5, and below the bar
      // height plus 0.5.
      bool inGoal = cGameutil.inVerticalRectX(new v3d(posInPit.vy, 0, posInPit.vz),
        new cRect(new v3d(backPost.vy + bound, 0, 0), new v3d(frontPost.vy - bound, 0, postHeight + bound)));
      if(inGoal) {
        float bestTime = 10000;
        int bestPtsIndex = -1;
        var endIdx = idxList.Count;
        // On a penalty the keeper goes for the last pruned point; otherwise he dives for the
        // earliest reachable ball point below height 3.
        if(penalty) {
          bestPtsIndex = endIdx > 0 ? idxList[endIdx - 1] : -1;
        }
        else {
          endIdx = match.ball.posListLength - 1;
          for(var i = 1; i < endIdx; ++i) {
            var t = i * 0.0333333f;
            if(ptsBP[i].vz < 3) {
              var diveTime = interceptPointDive(ptsBP[i], t, 6f);
              if(diveTime >= 0 && diveTime < bestTime) {
                bestTime = diveTime;
                bestPtsIndex = i;
              }
            }
          }
        }
        if(bestPtsIndex >= 0) {
          v3d keeperPos = v3d.clone(ptsBP[bestPtsIndex]);
          // The dive point on an off-target shot is kept within 3.7 of centre, so the keeper does
          // not fly past the post.
          if(!shotOnTarget && System.Math.Abs(keeperPos.vy) > 3.7f) {
            keeperPos.vy = 3.7f * System.Math.Sign(keeperPos.vy);
          }
          if(penalty) {
            keeperPos.vx = scale * goalDirection;
            float savingPenalties = pinfo.savingPenalties;
            // Dive chance rises as the taker's penalties beat the keeper's penalty saving and is
            // mapped into 0.1..0.7; for example an equal rating gives 0.5 then 0.4. A successful
            // roll sends the keeper the wrong way.
            var chanceOfDive = (attributes.penalties - savingPenalties + 1) * 0.5f;
            chanceOfDive = (chanceOfDive * (maxInPen - minInPen)) + minInPen;
            if(chanceOfDive > soccerEngine.rand.Float()) {
              keeperPos.vy *= -1f;
              result.engineStateInfo["wrongWay"] = true;
            }
            // A weaker penalty saver dives further from the centre, from 1 (best) to 4 (worst).
            keeperPos.vy += System.Math.Sign(keeperPos.vy) * (minSpot + (maxSpot - minSpot) * (1 - savingPenalties));
          }
          float reactTime = bestPtsIndex * 0.0333333f;
          float kDiveTime = keeperDive(match.ball.getPosition(0), keeperPos, reactTime, team.goalDirection, penalty);
          CalculateKeeperDiveAnimation(this, ptsBP[bestPtsIndex], match.time, match.time + kDiveTime, false);
          match.AddPlayerAnimation(this, PlayerAnimation.GET_UP_KEEPER, match.time + run.stop);
          setIndependent(indyTypes.DIVING);
          float minSave = 0.1f;
          float maxSave = 1.1f;
          v3d kDivePos = getPosition(reactTime);
          v3d ballToKeeper = v3d.sub(kDivePos, ptsBP[bestPtsIndex], false);
          ballToKeeper.vz = 0;
          float len = v3d.length(ballToKeeper);
          // Save reach goes from 0.1 to 1.1 with positioning, and only horizontal distance counts.
          var saveRange = minSave + (maxSave - minSave) * attributes.positioning;

          if(len <= saveRange) {
            result.playerOnBall = playerNum;
            result.teamInPlay = team.homeAway;
            result.t = reactTime;
            result.engineState = (int)Enums.engineTypes.FREEBALL;
            var players = new cPlayerID[] { new cPlayerID(match.playerOnBall, match.teamInPlay),
            new cPlayerID(match.prevPlayerOnBall, match.prevTeamInPlay) };
            result.engineStateInfo["type"] = "tackle";
            result.engineStateInfo.Add("players", players);
            result.engineStateInfo.Add("saveMethod", 3);
            asSave = true;
          }
        }
      }
      else { // miss target, just kick the ball out and stun the keeper
        // With the ball going wide the keeper still dives toward the middle ball point, then gets
        // up one second after result.t.
        int diveIdx = UnityEngine.Mathf.RoundToInt((ptsBP.Length - 1f) / 2f);
        if(diveIdx < 0) diveIdx = 0;
        CalculateKeeperDiveAnimation(this, ptsBP[diveIdx], match.time, match.time + result.t, true);
        match.AddPlayerAnimation(this, PlayerAnimation.GET_UP_KEEPER, match.time + result.t + 1f);
      }
      return asSave;
    }

    public cPlayResult dribble(Dictionary<string, object> info) {
      float runSpeed = 0.0f;
      var result = new cPlayResult();
      bool standOff = false;
      bool retry = false;
      Dictionary<string, object> engineInfo = new Dictionary<string, object>();
      if(info.ContainsKey("retry")) {
        retry = true;
        runSpeed = 4f;
      }
      if(info.ContainsKey("standoff")) {
        // Both the player field and the local flag are set; the local one drives this call.
        this.standOff = true;
        standOff = true;
        runSpeed = 4f;
      }
      var action = (int)info["action"];
      v3d pushDirection = (v3d)info["direction"];
      var match = soccerEngine.match;
      var otherTeam = team.getOtherTeam();
      float goalScale = 52f;
      var ball = match.ball;
      int goalDir = team.goalDirection;
      float minPush = 0f;
      float maxPush = 0.0666666f;
      var curPos = getPosition(0);
      v3d opGoal = new v3d(goalScale * goalDir, 0, 0f);
      if(pushDirection == null) {
        pushDirection = new v3d(goalDir, 0, 0);
        if(curPos.vx * goalDir > 24f) {
          pushDirection = v3d.normalize(v3d.sub(opGoal, curPos, true), false);
        }
      }
      int engineState = (int)Enums.engineTypes.PLAY;
      var dPath = cRun.vel(run, 0);
      float dDotP = v3d.dot(dPath, pushDirection);
      v3d dPushVel = null;
      float turnError = 0f;
      // A push against the current run is bent halfway toward the run and kept short (0.5), with a
      // turn error of 0.5.
      if(dDotP < 0f) { // turn first
        v3d.normalize(dPath, false);
        var pMorphed = v3d.add(dPath, pushDirection, false);
        pushDirection = v3d.normalize(pMorphed, true);
        dPushVel = v3d.scale(pushDirection, 0.5f, true);
        turnError = 0.5f;
      }
      else if(standOff) {
        var slowdown = 1 + (soccerEngine.rand.Float() * 1);
        dPushVel = v3d.scale(pushDirection, slowdown, true);
        turnError = 0;
      }
      else {
        // A retry scales the run-alignment bonus down to a quarter, so the second push is shorter.
        if(retry) dDotP *= 0.25f;
        float slowdown = dDotP + this.dribbleKickLength();
        if(v3d.dist(opGoal, curPos) < 20f) { // into the box
          slowdown *= 0.6f;
        }
        dPushVel = v3d.scale(pushDirection, slowdown, true); // kick the ball ahead
        // Aim error is capped by the push length, so short touches stay accurate.
        turnError = System.Math.Min(slowdown, dribbleError()); // aim error is greater the faster the ball goes
      }
      var inPitch = true;
      // dPushVel becomes an absolute target from here on; clamping within 1 of the pitch edge
      // records that the ball was going out.
      v3d.add(dPushVel, getPosition(0), false);
      if(!soccerEngine.isOnPitch(dPushVel, 1f)) {
        inPitch = false;
        match.clampToPitch(dPushVel, 1f);
      }
      var turnErrVecXY = soccerEngine.rand.randXY(soccerEngine.rand.Float() * turnError);
      v3d.add(dPushVel, turnErrVecXY, false);
      // Standoff and retry keep the fixed speed of 4; minPush is 0, so the debug adjustment
      // changes nothing.
      if(!standOff && !retry) {
        runSpeed = getSlowDribbleSpeed();
        if(soccerEngine.seController.debugDribbleVelocity) {
          runSpeed += (this.maxSpeed() - runSpeed) * minPush;
        }
      }
      move(dPushVel, 1, runSpeed);
      var ballPos = ball.getPosition(0);
      float zOffset = 0.2f;
      float pushSpin = 0f;
      if(ballPos.vz > 0.05f) {
        zOffset = 0.1f;
      }
      var acceleration = zOffset / match.ball.movement.mass;
      // distPerSpeed is the distance covered per unit of starting speed under exponential decay
      // over run.stop seconds, so dist/distPerSpeed gives the push speed that stops the ball at the
      // target.
      float distPerSpeed = (1f - (float)System.Math.Pow(System.Math.Exp(1), -acceleration * this.run.stop)) / acceleration;
      var chgV = v3d.sub(dPushVel, ballPos, true);
      chgV.vz = 0;
      var dist = v3d.length(chgV);
      var pushVelocity = dist / distPerSpeed;
      if(pushVelocity < 0.1f) {
        pushVelocity = 0.1f;
      }
      var dribblePush = calcKick(dPushVel, new cRange(pushVelocity, pushVelocity), pushSpin, null, zOffset, zOffset, true);
      var runStop = this.run.stop;
      // runStop is at least 0.01, so the point generation always gets a positive duration.
      if(runStop < 0.01f) {
        runStop = 0.01f;
      }
      int playerWithBall = playerNum;
      string playerWithBallTeam = team.homeAway;
      ball.kick(dribblePush, false, false);
      bool badBots = otherTeam.homeAway == "away" && (match.seController.debugNoBotTackle || match.seController.debugKnobbleBots);
      // During a standoff, tackles are only attempted 30% of the time.
      if(!standOff || soccerEngine.rand.Float() < 0.3f) {
        v3d[] dPts = dribblePush.genPoints(ball, runStop, maxPush);
        List<int> ptsIndex = p3d.prunePoints(dPts, ball.posListLength);
        var slideRes = otherTeam.sliderCheckInterception(dPts, ptsIndex, maxPush, ptsIndex.Count - 1, 1f);
        // Players already on independent actions or slowed (paceScale < 1) are excluded from the
        // standing interception.
        List<int> independent = otherTeam.getIndependent();
        foreach(var _player in otherTeam.teamPos) {
          cPlayer _playerObj = _player.Value;
          if(_playerObj.paceScale < 1) {
            independent.Add(_playerObj.playerNum);
          }
        }
        var icept = otherTeam.checkInterception(dPts, ptsIndex, maxPush, ptsIndex.Count - 1, 0.05f, independent);
        if(slideRes != null && !badBots) {
          // A slide wins when there is no standing interception or the slide arrives no later than
          // it.
          if(icept.index == -1 || slideRes.t <= ptsIndex[icept.index] * maxPush) {
            // tackleType holds the dribbler here and is overwritten with SLIDE by createFoulCheck.
            engineInfo.Add("tackleLoser", this);
            engineInfo.Add("tackleType", this);
            engineInfo["type"] = "tackle";
            createFoulCheck(this, match.teams[slideRes.teamInPlay].players[slideRes.playerOnBall], 
              tackleTypes.SLIDE, engineInfo);
            slideRes.engineStateInfo = engineInfo;
            return slideRes;
          }
        }
        cPlayer interceptPlayer = null;
        if(icept.index >= 0 && !badBots) {
          int iceptPtsIndex = ptsIndex[icept.index];
          v3d iceptTarget = dPts[iceptPtsIndex];
          interceptPlayer = icept.player;
          runStop = iceptPtsIndex * maxPush;
          interceptPlayer.move(iceptTarget, run_type.POSITIONED,
            interceptPlayer.maxSpeed(),
            runStop);
          var ballDribPos = getPosition(runStop);
          float challengeDist = v3d.dist(iceptTarget, ballDribPos);
          bool tackle = true;
          // Only a close challenge (under 2) is contested; further away the tackle always
          // succeeds.
          if(challengeDist < 2) {
            // Tactic style indexes this table; an index below 1 would give 0, and a booked
            // tackler's style is lowered by 2 but never below 1.
            float[] styleAdjust = new float[] { 0, -0.13f, -0.07f, 0, 0.07f, 0.13f };
            cTactics tac = soccerEngine.match.getTeamTactics(team.homeAway, true);
            cInstructions instructions = tac.inst;
            int tacklingStyle = instructions.tacklingstyle;
            var dribblingSkill = styleAdjust[tacklingStyle];
            tac = soccerEngine.match.getTeamTactics(interceptPlayer.team.homeAway, true);
            instructions = tac.inst;
            tacklingStyle = instructions.tacklingstyle;
            var yellowCards = interceptPlayer.team.squad.getYCs(interceptPlayer.playerNum - 1);
            if(yellowCards.Count > 0) { // got a yellow, so tackle a bit less
              tacklingStyle = System.Math.Max(1, tacklingStyle - 2);
            }
            var tacklingSkill = styleAdjust[tacklingStyle];
            dribblingSkill += attributes.dribbling;
            // teamPos 1 is the keeper, who tackles with one-on-ones while the dribbler's skill is
            // cut to a fifth.
            if(interceptPlayer.teamPos != 1) {
              tacklingSkill += interceptPlayer.attributes.tackling;
            }
            else { // outlier case where we intercept with a keeper
              tacklingSkill = 0.2f + interceptPlayer.attributes.oneOnOnes;
              dribblingSkill *= 0.2f;
            }
            // The skill difference -1..1 is mapped to 0..1 and a fourth root leans it toward
            // tackling. For example a difference of -0.5 gives 0.25, then about 0.71.
            float decTackle = tacklingSkill - dribblingSkill;
            decTackle = (decTackle + 1) * 0.5f; // set negative range to 0..1
            decTackle = (float)System.Math.Pow(decTackle, 0.25f);
            if(soccerEngine.rand.Float() > decTackle) {
              tackle = false;
            }
          }
          if(tackle) {
            // A dribble pushed off the pitch under challenge becomes a long ball instead of a
            // tackle.
            if(!inPitch) { // ball went outside pitch, execute a long ball
              v3d thisPos = getPosition(0f),
              passPos = null;
              if(thisPos.vx * goalDir < -goalScale + 1.5f) {
                passPos = new v3d((goalScale - 1) * -goalDir, thisPos.vy + (20 * System.Math.Sign(thisPos.vy)), 0);
              }
              else if(thisPos.vx * goalDir > goalScale - 1.5f) {
                passPos = new v3d((goalScale - 3) * goalDir, thisPos.vy - (20 * System.Math.Sign(thisPos.vy)), 0);
              }
              else {
                passPos = new v3d(thisPos.vx + 15, 37 * System.Math.Sign(thisPos.vy), 0);
              }
              var opt = new Dictionary<string, object> { { "action", (int)Enums.actionTypes.LONGBALL }, { "passPos", passPos }, { "angle", -1f }, { "radius", 5f } };
              return longBall(opt);
            }
            else { // tackle
              // A challenge after a backward turn triggers one retry along the current velocity;
              // the retry flag stops a second one.
              if(dDotP < 0 && !retry) { // backwards from turning run, try a new dribble direction
                removeRun();
                if(interceptPlayer != null) {
                  interceptPlayer.removeRun();
                }
                info["direction"] = v3d.normalize(getVelocity(0), false);
                info["retry"] = true;
                return dribble(info);
              }
              playerWithBall = interceptPlayer.playerNum;
              playerWithBallTeam = otherTeam.homeAway;
              engineState = (int)Enums.engineTypes.TACKLED;
              action = (int)Enums.actionTypes.DRIBBLE;
              engineInfo = new Dictionary<string, object>();
              engineInfo.Add("type", "tackle");
              engineInfo.Add("interceptVel", new v3d(0, 0, 0));
              createFoulCheck(this, interceptPlayer, tackleTypes.TACKLE, engineInfo);
              match.AddPlayerAnimation(interceptPlayer, PlayerAnimation.TACKLE, match.time + runStop);
            }
          }
        }
        else {
          cTeam _blockTeam = team.getOtherTeam();
          var _blockers = _blockTeam.getPlayersInCircle(dPushVel, 3f);
          if(_blockers.Count > 0) {
            interceptPlayer = _blockTeam.players[_blockers[0]];
          }
          otherTeam.block(this);
          // A push ending off the pitch turns into the dead-ball state found from the collision.
          if(!soccerEngine.isOnPitch(dPushVel, 0f)) {
            var _ptCollInfo = p3d.collidePoints(dPts, ball, ball.posListLength, true, maxPush);
            if(_ptCollInfo != null) {
              Dictionary<string, object> res = createDeadBallEngineStateInfo(_ptCollInfo);
              engineState = (int)res["engineState"];
              engineInfo = (Dictionary<string, object>)res["engineStateInfo"];
              runStop = _ptCollInfo.t;
            }
          }
        }
        if(interceptPlayer != null) {
          interceptPlayer.updateForm((int)Enums.actionTypes.TACKLE,
            engineState == (int)Enums.engineTypes.TACKLED, 0.5f, 0.8f, 0.8f);
        }
      }
      result.t = runStop;
      result.engineState = engineState;
      result.engineStateInfo = engineInfo;
      result.teamInPlay = playerWithBallTeam;
      result.action = action;
      result.playerOnBall = playerWithBall;
      return result;
    }

    public void createFoulCheck(cPlayer player, cPlayer interceptPlayer, tackleTypes type,  
      Dictionary<string, object> engineStateInfo) {
      // Add throws if the keys already exist, so this must be called once per info dictionary.
      engineStateInfo.Add("checkFoul", true);
      engineStateInfo.Add("foulTackled", player.playerNum);
      engineStateInfo.Add("fouledTeam", player.team.homeAway);
      engineStateInfo.Add("foulTackler", interceptPlayer.playerNum);
      engineStateInfo["tackleType"] = type;
    }

    public Dictionary<string, object> checkBallControl() {
      const float maxPct = 0.5f;
      var match = soccerEngine.match;
      cBall ball = match.ball;
      v3d vel = null;
      int goalDir = team.goalDirection;
      const float goalScale = 52f;
      const float yMax = 39f;
      var opGoalPos = new v3d(goalScale * -goalDir, 0, 0);
      var dPos = ball.getPosition(0);
      if(match.prevAction == (int)Enums.actionTypes.PASS || match.prevAction == (int)Enums.actionTypes.LONGBALL
          || match.prevAction == (int)Enums.actionTypes.DRIBBLE || match.prevAction == (int)Enums.actionTypes.THROWIN) {
        var engineStateInfo = match.engineStateInfo;
        if(engineStateInfo != null && engineStateInfo.ContainsKey("checkFoul")) { // player was tackled so ball is free
          // This is the fouled team and player number, used to find the fouled player.
          string fouledTeam = (string)engineStateInfo["fouledTeam"];
          int fouledNum = (int)engineStateInfo["foulTackled"];
          var fouledTeamPlayers = match.teams[fouledTeam].players;
          var fouled = fouledTeamPlayers[fouledNum];
          if(fouled != null) {
            float distFromFouled = v3d.dist(getPosition(0), fouled.getPosition(0));
            // Near the fouled player the ball is loose and bounces away randomly, but never on
            // toward goal when within 10 of the end line.
            if(distFromFouled < 2) {
              vel = soccerEngine.rand.randXY(8 + soccerEngine.rand.Float() * 15);
              vel.vz = soccerEngine.rand.Float() * 8;
              if((goalScale - dPos.vx * -goalDir) < 10 && vel.vx * -goalDir > 0) {
                vel.vx *= -1;
              }
              return new Dictionary<string, object> { { "action", (int)Enums.actionTypes.CONTROL },
              { "velocity", vel } };
            }
          }
          return null;
        }
        else {
          // After the ball went out, a control further than 7 from the attacking end line is
          // skipped.
          if(match.prevEngineState == (int)Enums.engineTypes.OUT) {
            if(dPos.vx * goalDir < (goalScale - 7)) {
              return null;
            }
          }
          const float penAreaDist = 16f;
          float opGoalDist = v3d.dist(dPos, opGoalPos);
          if(opGoalDist < penAreaDist) {
            return null;
          }
          var centreSpotDist = v3d.dist(dPos, new v3d(goalScale * goalDir, 0f, 0f));
          // Inside 14 of this point, a composed player often skips the heavy touch; composure 0.8
          // gives about 0.57.
          if(centreSpotDist < (penAreaDist - 2) && ((float)System.Math.Pow(attributes.composure, 2.5) > soccerEngine.rand.Float())) return null;
          var ballVel = ball.getVelocity(0);
          var dVel = getVelocity(0);
          var vBtoD = v3d.sub(ballVel, dVel, true);
          float relSp = v3d.length(vBtoD);
          float timeWeight = relSp / 20f;
          if(timeWeight > 1) timeWeight = 1;
          float ctrl = 1 - attributes.control;
          // Less time since the last state means a harder touch; the value is capped at 1, and a
          // throw-in always counts as 1.
          float timeOffset = match.time - match.prevStateTime;
          if(match.prevAction == (int)Enums.actionTypes.THROWIN)
            timeOffset = 1;
          if(timeOffset > 1) timeOffset = 1;
          if(dPos.vz < (0.9f)) { // keeping ball on ground is easier
            var mult = timeWeight * (1.5f - timeOffset) * (1 + ctrl * maxPct);
            float pct = mult - 0.2f;
            if(pct <= 0)
              return null;
            // pct is capped at 0.1, so on the ground the next test is always true and the touch
            // direction comes from findBestControl away from touchlines.
            if(pct > 0.1f) pct = 0.1f;
            if(pct < 0.3f && yMax - System.Math.Abs(dPos.vy) > 10f) {
              vel = findBestControl();
              v3d.add(vel, soccerEngine.rand.randXY(soccerEngine.rand.Float() * pct), false);
              vel = v3d.scale(vel, relSp * pct * 3, false);
              v3d.add(vel, dVel, false);
            }
            else {
              var myDir = new v3d(-vBtoD.vx, -vBtoD.vy, 0);
              v3d.normalize(myDir, false);
              var power = v3d.dot(myDir, vBtoD);
              vel = v3d.scale(myDir, -power * pct, false);
              v3d.add(vel, dVel, false);
            }
          }
          else {
            if(teamPos == 1) { // keeper can't control a bouncing ball if not trying to gather it
              return null;
            }
            var mult = timeWeight * (2f - timeOffset) * (1 + ctrl * 0.5f);
            float pct = mult - 0.2f;
            pct = System.Math.Max(System.Math.Min(pct, 1), 0);
            float dribFix = 0.2f + pct * 0.2f;
            if(dribFix > 0.5f) dribFix = 0.5f;
            // Only away from the touchline (more than 10 inside 39) is a chosen direction used;
            // otherwise the ball is deadened against its own motion.
            if(pct < 0.3f && yMax - System.Math.Abs(dPos.vy) > 10f) { // decide on direction of control instead of just matching ball
              vel = findBestControl();
              v3d.add(vel, soccerEngine.rand.randXY(soccerEngine.rand.Float() * pct), false);
              vel = v3d.scale(vel, relSp * dribFix, false);
              v3d.add(vel, dVel, false);
            }
            else {
              var myDir = new v3d(-vBtoD.vx, -vBtoD.vy, 0);
              v3d.normalize(myDir, false);
              v3d.add(myDir, soccerEngine.rand.randXY(soccerEngine.rand.Float() * 0.5f), false);
              v3d.normalize(myDir, false);
              var power = v3d.dot(myDir, vBtoD);
              vel = v3d.scale(myDir, -power * dribFix, false);
              v3d.add(vel, dVel, false);
            }
          }
          // The cross product flips the x direction of the touch when it would send the ball past
          // one post toward the other, keeping the ball from drifting across the goal mouth.
          if(centreSpotDist < 25f) {
            v3d goalPostPos = new v3d(-goalScale * goalDir, -4.5f * goalDir, 0);
            var goalPostVec = v3d.sub(goalPostPos, dPos, true);
            if(vel.vx * goalPostVec.vy - vel.vy * goalPostVec.vx > 0) {
              goalPostPos.vy *= -1f;
              goalPostVec = v3d.sub(goalPostPos, dPos, true);
              if(vel.vx * goalPostVec.vy - vel.vy * goalPostVec.vx < 0) {
                vel.vx *= -1;
              }
            }
          }
          return new Dictionary<string, object> { {
              "action",
              (int)Enums.actionTypes.CONTROL
            },
            {
              "velocity",
              vel
            }
          };
        }
      }
      return null;
    }

    public cPlayResult control(Dictionary<string, object> info) {
      p3d kick = calcFreeBall((v3d)info["velocity"], 9.81f); // kick on ground
      soccerEngine.match.ball.kick(kick, false, false);
      var res = interceptFreeBallNew(kick, 0.0666666f, string.Empty);
      res.action = (int)Enums.actionTypes.CONTROL;
      // When the control loses the ball in the player's own half, the best pass replaces it if
      // there is one.
      if(res.teamInPlay != team.homeAway && startPosition.vx * team.goalDirection < 0) {
        List<cDecisionScore> myScores = new List<cDecisionScore>();
        getBestPassScore(myScores, new float[1]);
        if(myScores.Count > 0) {
          res = pass(myScores[0].options);
        }
      }
      // Offside is checked for both teams, and the first result found replaces the play.
      var offside = team.checkOffsideNew(this, res.playerOnBall, res.teamInPlay, res.t);
      if(offside != null) return offside;
      offside = team.getOtherTeam().checkOffsideNew(this, res.playerOnBall, res.teamInPlay, res.t);
      if(offside != null) return offside;
      return res;
    }

    public cSoccerEngine soccerEngine;
    public cTeam team;
    /// <summary>
    /// The player's fixture entry: looks, height and the 0..1 playing attributes.
    /// </summary>
    public SeFixtureInfo.SePlayerInfo attributes;
    /// <summary>
    /// The player's number in his side (the fixture's players[] index, from 1).
    /// </summary>
    public int playerNum;
    /// <summary>
    /// The position he plays, 1 the goalkeeper; starters begin at their player number.
    /// </summary>
    public int teamPos;
    public cRun run;
    public bool standOff;
    public float paceScale = 1f;
    /// <summary>
    /// Where and how fast he was moving when the current engine state began.
    /// </summary>
    public v3d startPosition;
    public v3d startVelocity;
    public bool playerMoved;
    public int preferredFoot;

    public PlayerVisuals currentVisual;
    public cPlayerAnimation lastAnimPlayed;
    public float animAmountToSkip;
    public float speedThisFrame;
    public bool isHoldingBall;
    public bool isReleasingBall;
    public bool isDiving;
    public bool isUpset;
    public bool isSentOff;
    public bool isClapping;
    public bool isFacingAway;
    public bool isFacingTowards;
    public bool isCloseToBall;

    /// <summary>
    /// The sim time until which he is busy with an action of his own.
    /// </summary>
    public float indyUntil = -1f;

    /// <summary>
    /// He starts on the bench, beside the pitch, with a figure of his own height until the match
    /// screen gives him his model.
    /// </summary>
    public cPlayer(cSoccerEngine soccerEngine, cTeam team, int playerNum, SeFixtureInfo.SePlayerInfo attributes) {
      this.soccerEngine = soccerEngine;
      this.team = team;
      this.playerNum = playerNum;
      this.attributes = attributes;
      teamPos = playerNum;
      run = new cRun(new v3d((team.index == 0 ? -1f : 1f) * (4f + playerNum), -42f, 0f), new v3d(0f, 0f, 0f));
      startPosition = getPosition(0);
      startVelocity = getVelocity(0);
      currentVisual = new PlayerVisuals { playerHeight = attributes.height };
      preferredFoot = GetPreferredFoot(attributes.foot);
    }

    /// <summary>
    /// The engine's foot code for a fixture's foot value (0 right, 1 left, 2 both): 1 right, -1
    /// left, 0 both.
    /// </summary>
    public static int GetPreferredFoot(int foot) {
      return foot == 0 ? 1 : foot == 1 ? -1 : 0;
    }

    /// <summary>
    /// His attributes as they stand now in the match.
    /// </summary>
    public SeFixtureInfo.SePlayerInfo getCurrentAttributes() {
      return attributes;
    }

    cPlayerStats ownStats;
    cPlayerStats stats {
      get { return ownStats ?? (ownStats = soccerEngine.match.matchStats.teams[team.homeAway].playerStats[playerNum]); }
    }

    // tiredness takes up to a fifth off his speed
    float freshness {
      get { return 0.8f + 0.2f * stats.fitness / 100f; }
    }

    /// <summary>
    /// Position and velocity t seconds after the current engine state began.
    /// </summary>
    public v3d getPosition(float t) {
      return cRun.pos(run, t);
    }

    public v3d getVelocity(float t) {
      return cRun.vel(run, t);
    }

    /// <summary>
    /// Heads for target at speed from now, leaving the run to the match (playerMoved is kept);
    /// returns the arrival time.
    /// </summary>
    public float runTo(v3d target, float speed) {
      run = cRun.line(getPosition(0), target, speed, 0f);
      return run.stop;
    }

    /// <summary>
    /// Starts a run to target (runType: a run_type or 1, 2) at speed (the jog when 0) and returns
    /// the arrival time; with onTime he goes no faster than it takes to arrive at delay.
    /// </summary>
    public float move(v3d target, int runType, float speed = 0f, float delay = 0f, int endSpeed = 0, int onTime = 0) {
      if (speed <= 0f) speed = soccerEngine.movement.jogSpeed;
      v3d from = getPosition(0);
      float dist = v3d.distXY(target, from);
      if (onTime != 0 && delay > 0f && dist / delay < speed) speed = System.Math.Max(0.5f, dist / delay);
      playerMoved = true;
      return runTo(target, speed);
    }

    /// <summary>
    /// Adds a run to target after the current one ends, or from now when that would arrive after
    /// time.
    /// </summary>
    public void appendRun(v3d target, int runType, float speed, float time, int endSpeed, int onTime) {
      float t0 = System.Math.Min(run.stop, time);
      v3d from = getPosition(t0);
      float legTime = v3d.distXY(from, target) / speed;
      if (t0 <= 0f || legTime > time - t0) {
        move(target, runType, speed, time, endSpeed, onTime);
        return;
      }
      float wait = time - t0 - legTime;
      cRun leg = cRun.line(from, target, speed, 0f);
      cRun.addSection(run, t0 + wait, from, cRun.vel(leg, 0.01f));
      cRun.addSection(run, time, new v3d(target.vx, target.vy, 0f), new v3d(0f, 0f, 0f));
      run.stop = time;
      playerMoved = true;
    }

    public void removeRun() {
      run = new cRun(getPosition(0), new v3d(0f, 0f, 0f));
      playerMoved = false;
    }

    public bool hasRun() {
      return run.stop > 0f;
    }

    public float maxSpeed() {
      return (5.5f + 2.5f * attributes.pace) * paceScale * freshness;
    }

    public float getSlowDribbleSpeed() {
      return (3f + 2f * attributes.dribbling) * paceScale * freshness;
    }

    /// <summary>
    /// He acts on his own (the shape of the side leaves him be) until his run is over, at least a
    /// second.
    /// </summary>
    public void setIndependent(indyTypes type) {
      indyUntil = soccerEngine.match.time + System.Math.Max(run.stop, 1f);
    }

    /// <summary>
    /// A kick from the ball's position to target with a speed inside the range (a loft angle in
    /// radians, when not 0, picks the speed within a range), with curl (vx: bend to the left of its
    /// line); friction k1 in the air and k2 on the ground (0: the grass's 0.2); ground keeps it on
    /// the grass.
    /// </summary>
    public p3d calcKick(v3d target, cRange speed, float angle, v3d curl, float k1, float k2, bool ground) {
      v3d from = soccerEngine.match.ball.getPosition(0);
      float kg = k2 > 0f ? k2 : 0.2f;
      v3d d = new v3d(target.vx - from.vx, target.vy - from.vy, 0f);
      float dist = v3d.length(d);
      if (ground) {
        // fast enough to arrive still rolling at a few metres a second
        float v0 = System.Math.Max(speed.min, System.Math.Min(speed.max, dist * kg / 0.4f + 3f + dist * 0.1f));
        return new p3d(from, v3d.scale(v3d.normalize(d), v0)) { kAir = k1, kGround = kg };
      }
      float bend = curl == null ? 0f : curl.vx;
      float pref = angle > 0f ? v3d.length(p3d.aimAt(from, target, 0f, angle, bend, k1, kg).vInitVelocity) : (float)System.Math.Sqrt(9.81f * dist) * 1.1f;
      float kickSpeed = speed.max > speed.min ? System.Math.Max(speed.min, System.Math.Min(speed.max, pref)) : speed.min > 0f ? speed.min : pref;
      return p3d.aimAt(from, target, kickSpeed, angle, bend, k1, kg);
    }

    public p3d calcKickFromAngle(float angle, v3d from, v3d to, float gravity, v3d curl) {
      return p3d.aimAt(from, to, 0f, angle, curl == null ? 0f : curl.vx, 0.1f, 0.2f, gravity);
    }

    /// <summary>
    /// The ball running free from its position with the given velocity (a touch, a deflection): the
    /// grass slows it more than a kick along it.
    /// </summary>
    public p3d calcFreeBall(v3d velocity, float gravity) {
      return new p3d(soccerEngine.match.ball.getPosition(0), v3d.clone(velocity)) { gravity = gravity, kGround = 0.5f };
    }

    /// <summary>
    /// The action the player on the ball chooses: an info dictionary with "action" (an
    /// Enums.actionTypes value or bare code) and that action's keys. Each choice open to him is
    /// scored from his attributes, the tactics and the play around him, with a little chance, and
    /// the best taken.
    /// </summary>
    public Dictionary<string, object> selectAction(int mode) {
      cMatch match = soccerEngine.match;
      cRandom rand = soccerEngine.rand;
      v3d bp = match.ball.getPosition(0);
      int dir = team.goalDirection;
      cTeam opp = team.getOtherTeam();
      var passes = new List<cDecisionScore>();
      getBestPassScore(passes, new float[1]);
      if (match.ball.player == this) { // a keeper with the ball in his hands
        if (passes.Count > 0 && passes[0].score > 0.3f && rand.Float() < 0.6f) return passes[0].options;
        return new Dictionary<string, object> { { "action", (int)Enums.actionTypes.LONGBALL }, { "passPos", v3d.pitchPos(dir, new v3d(rand.Float() * 25f, (rand.Float() * 2f - 1f) * 25f, 0f)) },
          { "radius", 8f }, { "angle", -1f } };
      }
      if (teamPos == 1 && !match.backpass && match.prevTeamInPlay != team.homeAway && bp.vz < 2.5f && soccerEngine.inPenaltyArea(bp, -dir)) {
        return new Dictionary<string, object> { { "action", 14 } };
      }
      var control = checkBallControl();
      if (control != null) return control;
      v3d goal = new v3d(52f * dir, 0f, 0f);
      float goalDist = v3d.dist(bp, goal);
      float rx = bp.vx * dir, ry = bp.vy * dir;
      cClosestPlayer press = opp.getClosestPlayer(bp, 0f, null);
      cDecisionScore best = new cDecisionScore { score = float.MinValue };
      System.Action<float, Dictionary<string, object>> consider = (score, options) => {
        score += rand.Float() * 0.25f;
        if (score > best.score) best = new cDecisionScore { score = score, options = options };
      };
      if (passes.Count > 0) consider(passes[0].score, passes[0].options);
      if (goalDist < 30f) {
        float facing = System.Math.Abs(goal.vx - bp.vx) / goalDist;
        consider((1.5f - goalDist / 20f) * facing * (0.7f + attributes.finishing) + (goalDist < 14f ? 0.4f : 0f),
          new Dictionary<string, object> { { "action", (int)Enums.actionTypes.SHOOT } });
      }
      consider(0.1f + 0.3f * attributes.dribbling + System.Math.Max(-0.5f, System.Math.Min(0.4f, (press.dist - 3f) / 6f)) - (rx < -30f ? 0.3f : 0f),
        new Dictionary<string, object> { { "action", (int)Enums.actionTypes.DRIBBLE }, { "direction", press.dist < 6f ? findBestControl() : null } });
      if (rx > 28f && System.Math.Abs(ry) > 15f) { // cross
        v3d target = v3d.pitchPos(dir, new v3d(41f + rand.Float() * 7f, (rand.Float() * 2f - 1f) * 7f, 0f));
        consider(0.35f + 0.3f * attributes.passing, new Dictionary<string, object> { { "action", (int)Enums.actionTypes.LONGBALL }, { "passPos", target }, { "radius", 3f },
          { "angle", 0.35f }, { "curl", getCrossCurl(target) } });
      }
      if (rx < -30f && press.dist < 5f) { // clearance
        consider(0.75f - 0.4f * attributes.composure, new Dictionary<string, object> { { "action", (int)Enums.actionTypes.LONGBALL },
          { "passPos", v3d.pitchPos(dir, new v3d(5f + rand.Float() * 25f, ry * 0.3f + (rand.Float() * 2f - 1f) * 15f, 0f)) }, { "radius", 10f }, { "angle", -1f } });
      }
      cPlayer runner = null;
      foreach (cPlayer mate in team.teamPos.Values) {
        float mx = mate.getPosition(0).vx * dir;
        if (mate != this && mate.teamPos != 1 && mx > 0f && mx > rx + 5f && (runner == null || mx > runner.getPosition(0).vx * dir)) runner = mate;
      }
      if (runner != null) { // through ball into the space ahead of the furthest man forward
        v3d space = v3d.add(runner.getPosition(0), new v3d(8f * dir, 0f, 0f));
        match.clampToPitch(space, 3f);
        int style = match.getTeamTactics(team.homeAway).inst.passingstyleid;
        float free = opp.getClosestPlayer(space, 0f, null).dist;
        consider(0.05f + 0.3f * attributes.passing + (free > 5f ? 0.2f : -0.3f) + (style == 3 || style == 4 ? 0.1f : 0f), new Dictionary<string, object> { { "action", 15 },
          { "passPos", space }, { "radius", 3f }, { "alongGround", v3d.dist(bp, space) < 30f } });
      }
      v3d away = v3d.sub(bp, press.player.getPosition(0));
      away.vz = 0f;
      consider(press.dist > 5f ? 0.3f : 0.05f, new Dictionary<string, object> { { "action", 12 },
        { "pos", v3d.add(v3d.scale(v3d.normalize(away), 1.5f), bp) }, { "time", 0.5f + rand.Float() }, { "block", press } });
      if (press.dist < 2f) consider(0.05f + 0.2f * attributes.dribbling, new Dictionary<string, object> { { "action", 16 } });
      return best.options;
    }

    public int selectShotType() {
      return (int)(soccerEngine.match.ball.getPosition(0).vz > 0.4f ? Enums.shotType.VOLLEY : Enums.shotType.NORMAL);
    }

    /// <summary>
    /// Aims inside a post, low or high; the error grows with the distance and falls with finishing
    /// (penalties: the penalty attribute), and is larger on a volley and in a shoot-out.
    /// </summary>
    public cShotAimRes selectShotAim(int goalDirection, v3d ballToGoal, float ballToGoalLen, int shotType, int specialType, bool shootout) {
      cRandom rand = soccerEngine.rand;
      bool pen = specialType == 3;
      float skill = pen ? attributes.penalties : attributes.finishing;
      float side = rand.Float() < 0.5f ? -1f : 1f;
      var aim = new v3d(52f * goalDirection, side * (pen ? 1.8f + rand.Float() * 1.4f : 2.2f + rand.Float() * 1.1f), rand.Float() * (pen ? 1.4f : 2f));
      float err = (pen ? 0.5f + 2f * (1f - skill) : 2f + 6f * (1f - skill)) * (pen ? 1f : System.Math.Max(0.7f, ballToGoalLen / 10f))
        * (shotType == (int)Enums.shotType.VOLLEY ? 1.5f : 1f) * (shootout ? 1.2f : 1f);
      v3d scatter = rand.randXY(rand.Float() * err);
      var pos = new v3d(aim.vx, aim.vy + scatter.vy, System.Math.Max(0f, aim.vz + scatter.vx * 0.6f));
      float speed = pen ? 18f + 6f * skill : 16f + 10f * finishing(shotType);
      return new cShotAimRes { pos = pos, aimPos = aim, speed = speed, shotType = shotType };
    }

    float finishing(int shotType) {
      return shotType == (int)Enums.shotType.VOLLEY ? attributes.finishing * 0.8f : attributes.finishing;
    }

    /// <summary>
    /// Over the wall into a top corner.
    /// </summary>
    public cShotAimRes selectFreekickAim(v3d ballPos, int goalDirection) {
      cRandom rand = soccerEngine.rand;
      var aim = new v3d(52f * goalDirection, (rand.Float() < 0.5f ? -1f : 1f) * (2.4f + rand.Float()), 1.4f + rand.Float() * 0.8f);
      float err = (0.6f + 2f * (1f - attributes.finishing)) * v3d.dist(ballPos, aim) / 20f;
      v3d scatter = rand.randXY(rand.Float() * err);
      return new cShotAimRes { pos = new v3d(aim.vx, aim.vy + scatter.vy, System.Math.Max(0f, aim.vz + scatter.vx * 0.6f)), aimPos = aim,
        speed = 19f + 5f * attributes.finishing, shotType = (int)Enums.shotType.NORMAL };
    }

    /// <summary>
    /// The rise of the line from the ball to the shot's destination (radians).
    /// </summary>
    public float getShotAngle(float ballToGoalLen, v3d direction) {
      return (float)System.Math.Atan2(direction.vz, System.Math.Sqrt(direction.vx * direction.vx + direction.vy * direction.vy));
    }

    /// <summary>
    /// Curl for a cross: mostly bending toward the goal, sometimes away.
    /// </summary>
    public v3d getCrossCurl(v3d target) {
      v3d from = soccerEngine.match.ball.getPosition(0);
      float dx = target.vx - from.vx, dy = target.vy - from.vy;
      float toGoal = System.Math.Sign(-dy * (52f * team.goalDirection - from.vx) + dx * -from.vy);
      if (soccerEngine.rand.Float() < 0.35f) toGoal = -toGoal;
      return new v3d(toGoal * (1.5f + 2f * soccerEngine.rand.Float()), 0f, 0f);
    }

    /// <summary>
    /// Fills scores with the pass choices, best first: each team-mate 4 to 45 away, scored by how
    /// free he and the line to him are against how far the pass may stray (more the longer it is),
    /// and how far forward it takes the ball (more so in the riskier passing styles). Shorter
    /// passes on a free line go along the ground.
    /// </summary>
    public void getBestPassScore(List<cDecisionScore> scores, float[] bestScore) {
      cMatch match = soccerEngine.match;
      v3d bp = match.ball.getPosition(0);
      int dir = team.goalDirection;
      int style = match.getTeamTactics(team.homeAway).inst.passingstyleid;
      float forward = style == 3 || style == 4 ? 0.9f : 0.7f;
      var opps = new List<v3d>();
      foreach (cPlayer opp in team.getOtherTeam().teamPos.Values) opps.Add(opp.getPosition(0));
      foreach (cPlayer mate in team.teamPos.Values) {
        if (mate == this) continue;
        v3d mp = mate.getPosition(0.5f);
        float dx = mp.vx - bp.vx, dy = mp.vy - bp.vy;
        float d = (float)System.Math.Sqrt(dx * dx + dy * dy);
        if (d < 4f || d > 45f) continue;
        // the room an opponent leaves: his distance off the line (past its end, from the receiver),
        // less what he can close while the ball travels to him; those behind the passer do not count
        float open = 10f;
        foreach (v3d opp in opps) {
          float u = ((opp.vx - bp.vx) * dx + (opp.vy - bp.vy) * dy) / (d * d);
          if (u <= 0.05f) continue;
          float ex = bp.vx + System.Math.Min(u, 1f) * dx - opp.vx, ey = bp.vy + System.Math.Min(u, 1f) * dy - opp.vy;
          open = System.Math.Min(open, (float)System.Math.Sqrt(ex * ex + ey * ey) - 0.15f * System.Math.Min(u, 1f) * d);
        }
        // the pass goes astray by up to err (as pass() scatters it), so it needs room to match
        float err = (6.5f - 5f * attributes.passing) * d * 0.1f * (style == 3 || style == 4 ? 1.5f : 1f);
        float score = System.Math.Max(-1f, System.Math.Min(1f, (open - 0.5f * err) / 4f)) * 0.6f + System.Math.Max(-0.4f, System.Math.Min(1f, dx * dir / 25f)) * forward;
        var opts = new Dictionary<string, object> { { "action", (int)Enums.actionTypes.PASS }, { "kickReceiver", mate } };
        if (mate.teamPos == 1) {
          score -= 0.2f + 0.1f * team.backpassCount;
          opts["backpass"] = true;
        }
        if (mp.vx * dir > 36f && System.Math.Abs(mp.vy) < 18f) score += 0.15f;
        if (d < 28f && open > 1.5f) {
          opts["kickType"] = new cRange(6f, 20f);
          opts["alongGround"] = true;
        }
        scores.Add(new cDecisionScore { score = score, options = opts });
      }
      scores.Sort((a, b) => b.score.CompareTo(a.score));
      if (scores.Count > 0) bestScore[0] = scores[0].score;
    }

    /// <summary>
    /// The direction to take the ball in a controlled touch: toward goal and away from the nearest
    /// opponent.
    /// </summary>
    public v3d findBestControl() {
      v3d dir = v3d.normalize(v3d.sub(new v3d(52f * team.goalDirection, 0f, 0f), getPosition(0)));
      v3d res = v3d.add(dir, awayFromNearest());
      res.vz = 0f;
      return v3d.normalize(res);
    }

    // along the ground, away from the nearest opponent
    v3d awayFromNearest() {
      v3d me = getPosition(0);
      v3d away = v3d.sub(me, team.getOtherTeam().getClosestPlayer(me, 0f, null).player.getPosition(0));
      away.vz = 0f;
      return v3d.normalize(away);
    }

    /// <summary>
    /// How far ahead he knocks the ball when dribbling.
    /// </summary>
    public float dribbleKickLength() {
      return 2f + 3f * attributes.dribbling;
    }

    public float dribbleError() {
      return 0.3f + 2f * (1f - attributes.dribbling);
    }

    /// <summary>
    /// Who of the players reaches the projectile first, from point start on, dt apart, before it
    /// goes dead: player0 at index0; player1 is the first of the other side to reach it (index1),
    /// a challenger when within a quarter second of him. The kicker (this) cannot take his own
    /// kick in its first half second; heightCheck[team.index] lets that side jump for headers;
    /// players of side pruneUp only take the ball on its way down.
    /// </summary>
    public cInterceptPointGenResult interceptPointGen(p3d projectile, List<cPlayer> players, float dt, int start, bool[] heightCheck, string pruneUp) {
      cBall ball = soccerEngine.match.ball;
      int n = players.Count;
      int[] first = new int[n];
      v3d[] from = new v3d[n];
      float[] speed = new float[n];
      for (int j = 0; j < n; j++) {
        from[j] = players[j].getPosition(0);
        speed[j] = players[j].maxSpeed();
      }
      // the first three seconds of the flight, the rest only when no one has it by then
      cInterceptPointGenResult res;
      v3d[] pts;
      int count, end, i;
      float span = 3f;
      do {
        res = new cInterceptPointGenResult();
        pts = projectile.genPoints(ball, span, dt);
        count = ball.posListLength;
        res.ballPoints = pts;
        res.collInfo = p3d.collidePoints(pts, ball, count, true, dt, start);
        end = res.collInfo == null ? count : System.Math.Min(count, (int)(res.collInfo.t / dt) + 1);
        for (int j = 0; j < n; j++) first[j] = -1;
        i = start;
        scan(res, players, pts, first, from, speed, end, dt, heightCheck, pruneUp, ref i);
        span *= 4f;
      } while (res.player0 == null && res.collInfo == null && span < 13f && count >= (int)(span / 4f / dt) + 1);
      if (res.player0 == null && res.collInfo == null) { // at rest out of everyone's way: the nearest goes to it
        float bestT = float.MaxValue;
        for (int j = 0; j < n; j++) {
          float t = players[j].timeTo(from[j], speed[j], new v3d(pts[count - 1].vx, pts[count - 1].vy, 0f), 0f);
          if (t < bestT) {
            bestT = t;
            res.player0 = players[j];
          }
        }
        res.index0 = count - 1;
        return res;
      }
      res.index1 = i - 1;
      for (int j = 0; res.player0 != null && j < n; j++) {
        if (players[j].team != res.player0.team && first[j] >= 0 && first[j] <= res.index1) {
          res.player1 = players[j];
          res.index1 = first[j];
        }
      }
      if (res.player1 != null && (res.index1 - res.index0) * dt > 0.25f) res.player1 = null;
      return res;
    }

    // who reaches the points from i on (first[] by player), until 0.6 seconds after the first
    void scan(cInterceptPointGenResult res, List<cPlayer> players, v3d[] pts, int[] first, v3d[] from, float[] speed, int end, float dt,
        bool[] heightCheck, string pruneUp, ref int i) {
      for (; i < end && (res.player0 == null || (i - res.index0) * dt < 0.6f); i++) {
        v3d pt = pts[i];
        bool rising = i > 0 && pt.vz > pts[i - 1].vz;
        for (int j = 0; j < players.Count; j++) {
          cPlayer player = players[j];
          if (first[j] >= 0 || (player == this && i * dt < 0.3f) || (rising && player.team.homeAway == pruneUp)) continue;
          if (player.timeTo(from[j], speed[j], pt, heightCheck[player.team.index] ? 0f : 0.5f) <= i * dt) {
            first[j] = i;
            if (res.player0 == null) {
              res.player0 = player;
              res.index0 = i;
            }
          }
        }
      }
    }

    /// <summary>
    /// Time he needs from the state start to get a foot (a keeper in his area: his hands) on the
    /// point; MaxValue when it is above his reach.
    /// </summary>
    public float getInterceptPointTime(v3d point) {
      return timeTo(getPosition(0), maxSpeed(), point, 0f);
    }

    /// <summary>
    /// The same from "from" at speed, his reach lowered by drop.
    /// </summary>
    public float timeTo(v3d from, float speed, v3d point, float drop) {
      bool hands = teamPos == 1 && soccerEngine.inPenaltyArea(point, -team.goalDirection);
      if (point.vz + drop > (hands ? 2.6f : attributes.height + 0.5f)) return float.MaxValue;
      float d = v3d.distXY(point, from) - 0.6f;
      return (hands ? 0.25f : 0.2f) + System.Math.Max(0f, d) / (hands ? speed * 0.25f : speed);
    }

    /// <summary>
    /// The time a diving keeper takes to reach the point, or a negative value when he cannot by
    /// time t or it is over the line.
    /// </summary>
    public float interceptPointDive(v3d point, float t, float speed) {
      if (System.Math.Abs(point.vx) > 52f) return -1f;
      float d = v3d.distXY(point, getPosition(0));
      float time = 0.2f + System.Math.Max(0f, d - 1f) / speed;
      return time <= t ? time : -1f;
    }

    /// <summary>
    /// The first pruned point index he reaches in time, or a negative value.
    /// </summary>
    public float interceptPointList(List<int> idx, v3d[] pts, int endIdx, float dt, float margin, float speed) {
      v3d p = getPosition(0);
      for (int k = 0; k <= endIdx; k++) {
        v3d pt = pts[idx[k]];
        float d = v3d.distXY(pt, p);
        if (0.2f + System.Math.Max(0f, d - 0.6f) / speed <= idx[k] * dt + margin) return k;
      }
      return -1f;
    }

    /// <summary>
    /// Where he takes a pass kicked from kickerPos at a speed between minV and maxV: where his run
    /// has him by the time it gets there.
    /// </summary>
    public v3d receiveBallPos(v3d kickerPos, float minV, float maxV) {
      float flight = v3d.dist(kickerPos, getPosition(0)) / System.Math.Max(1f, (minV + maxV) * 0.5f);
      v3d p = getPosition(System.Math.Min(flight, run.stop));
      p.vz = 0f;
      return p;
    }

    /// <summary>
    /// The keeper's dive toward keeperPos: he reacts (quicker for a better positioned keeper, at
    /// once on a penalty) and flies at a speed his positioning gives; returns when he lands. He is
    /// down a second after.
    /// </summary>
    public float keeperDive(v3d ballPos, v3d keeperPos, float reactTime, int goalDirection, bool penalty) {
      float reaction = penalty ? 0.05f : 0.35f - 0.15f * attributes.positioning;
      run = cRun.line(getPosition(0), keeperPos, 1.8f + 2.5f * attributes.positioning, reaction);
      float land = run.stop;
      run.stop = land + 1f;
      isDiving = true;
      playerMoved = true;
      return land;
    }

    /// <summary>
    /// The keeper takes the ball coming to him in his area: a catch (he then holds it, state 62)
    /// or, failing that, a spill that runs loose.
    /// </summary>
    public cPlayResult keeperCatchBall(int mode, bool dive) {
      cMatch match = soccerEngine.match;
      cBall ball = match.ball;
      v3d bp = ball.getPosition(0);
      float chance = 0.7f + 0.25f * attributes.positioning - v3d.length(ball.getVelocity(0)) * 0.01f
        - (bp.vz > 1.8f ? (1f - attributes.aerialAbility) * 0.3f : 0f) - (dive ? 0.2f : 0f);
      var res = new cPlayResult { teamInPlay = team.homeAway, playerOnBall = playerNum, action = 14 };
      if (soccerEngine.rand.Float() < chance) {
        ball.kick(new p3d(new v3d(bp.vx, bp.vy, 0f), new v3d(0f, 0f, 0f)), true, false);
        ball.player = this;
        updateForm(14, true, 0.5f, 0.5f, 0f);
        res.t = 0.5f;
        res.engineState = (int)Enums.engineTypes.SAVE;
        res.engineStateInfo = new Dictionary<string, object> { { "type", "catch" }, { "players", new cPlayerID[] { new cPlayerID(playerNum, team.homeAway) } } };
        return res;
      }
      updateForm(14, false, 0.5f, 0f, 0.5f);
      res = match.loose(this, soccerEngine.rand.randXY(3f + soccerEngine.rand.Float() * 4f));
      res.action = 14;
      return res;
    }

    /// <summary>
    /// The keeper's save animation: drawing only (see cMatch.AddPlayerAnimation).
    /// </summary>
    public void CalculateKeeperDiveAnimation(cPlayer keeper, v3d point, float startTime, float endTime, bool miss) {
    }

    /// <summary>
    /// The state a ball going dead off this player leads to: {"engineState": int,
    /// "engineStateInfo": dictionary}. Off the woodwork: CROSSBAR with the rebound (pPos, pVel);
    /// into a goal: GOAL with the scoring side and the scorer (this player, an own goal when it is
    /// his side's goal); over a line: the throw-in, corner or goal kick, with the side to take it
    /// and the restart point (pos).
    /// </summary>
    public Dictionary<string, object> createDeadBallEngineStateInfo(cCollisionInfo collInfo) {
      var info = new Dictionary<string, object>();
      var res = new Dictionary<string, object> { { "engineStateInfo", info } };
      v3d p = collInfo.pPos;
      if (collInfo.postIndex >= 0) {
        info["type"] = "post";
        info["pPos"] = v3d.clone(p);
        info["pVel"] = v3d.clone(collInfo.pVel);
        res["engineState"] = (int)Enums.engineTypes.CROSSBAR;
        return res;
      }
      int side = collInfo.boundaryInfo[1];
      float ySide = p.vy < 0f ? -1f : 1f;
      cTeam defending = team.goalDirection == -side ? team : team.getOtherTeam();
      Enums.engineTypes state;
      if (collInfo.boundaryInfo[0] == KEY.bGoal) {
        state = Enums.engineTypes.GOAL;
        info["type"] = "goal";
        info["team"] = defending.getOtherTeam().homeAway;
        info["scorer"] = playerNum;
        info["scorerTeam"] = team.homeAway;
        info["pos"] = v3d.clone(p);
      }
      else if (collInfo.boundaryInfo[0] == KEY.bHigh) {
        bool corner = defending == team;
        state = corner ? Enums.engineTypes.CORNER : Enums.engineTypes.GOALKICK;
        info["type"] = "out";
        info["team"] = corner ? team.getOtherTeam().homeAway : defending.homeAway;
        info["pos"] = corner ? new v3d(side * 51.9f, ySide * 38.9f, 0f) : new v3d(side * 46.5f, ySide * 5f, 0f);
      }
      else {
        state = Enums.engineTypes.THROWIN;
        info["type"] = "out";
        info["team"] = team.getOtherTeam().homeAway;
        info["pos"] = new v3d(System.Math.Max(-51f, System.Math.Min(51f, p.vx)), side * 38.9f, 0f);
      }
      res["engineState"] = (int)state;
      return res;
    }

    /// <summary>
    /// Faced up close, he knocks the ball round his man (a dribble in standoff).
    /// </summary>
    public cPlayResult standoff(Dictionary<string, object> info) {
      v3d away = awayFromNearest();
      v3d side = new v3d(-away.vy, away.vx, 0f);
      if (soccerEngine.rand.Float() < 0.5f) v3d.scale(side, -1f);
      info["standoff"] = true;
      info["direction"] = v3d.normalize(v3d.add(side, away));
      return dribble(info);
    }

    /// <summary>
    /// Moves his match rating (out of 10, from 6) after an action by its success.
    /// </summary>
    public void updateForm(int action, bool success, float weight, float gain, float loss) {
      cPlayerStats playerStats = stats;
      playerStats.perf = System.Math.Max(1f, System.Math.Min(10f, playerStats.perf + (success ? gain : -loss) * weight * 0.15f));
    }

    /// <summary>
    /// Whether the challenge injures the tackled player, more likely the more dangerous it was:
    /// {"isInjured": bool, "injID": int (the kind, 1-8), "injLen": int (days)}.
    /// </summary>
    public Dictionary<string, object> checkForInjury(cInjuryProps props, cPlayer tackled, cPlayer tackler) {
      cRandom rand = soccerEngine.rand;
      bool injured = rand.Float() < 0.01f + 0.08f * props.danger;
      return new Dictionary<string, object> { { "isInjured", injured }, { "injID", injured ? 1 + (int)(rand.Float() * 8f) : 0 },
        { "injLen", injured ? 1 + (int)(rand.Float() * rand.Float() * 40f) : 0 } };
    }

    /// <summary>
    /// Takes loss (0-1) off his match fitness.
    /// </summary>
    public void injuryFreshness(float loss) {
      stats.fitness = System.Math.Max(0f, stats.fitness - loss * 100f);
    }

    /// <summary>
    /// Sends the players to their formation places for a restart at pos taken by side homeAway.
    /// </summary>
    public void formationsToPos(v3d pos, string homeAway, cFormationOptions options) {
      foreach (cTeam side in soccerEngine.match.teams.Values) {
        side.setPieceShape(pos, side.homeAway == homeAway, options.speed);
      }
    }
  } // end class cPlayer
}
