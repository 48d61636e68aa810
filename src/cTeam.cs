using System;
using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// A side in the match. players[] and playerCache hold the whole squad by player number (the
    /// fixture's players[] index, from 1; players[0] is null); teamPos holds those on the pitch by
    /// position, 1 the goalkeeper. goalDirection is +1 while the side attacks the goal at +x.
    /// </summary>
    public class cTeam
    {
        public cSoccerEngine soccerEngine;
        public string homeAway;
        public int index;
        public int goalDirection;
        public cPlayer[] players;
        public Dictionary<int, cPlayer> playerCache = new Dictionary<int, cPlayer>();
        public Dictionary<int, cPlayer> teamPos = new Dictionary<int, cPlayer>();
        public cSquad squad;
        public int backpassCount;
        public int subsUsed;
        /// <summary>
        /// Player numbers of those who have been on the pitch.
        /// </summary>
        public List<int> played = new List<int>();
        /// <summary>
        /// The player botSlideTackle has sent in to slide for the coming action, or null.
        /// </summary>
        public cPlayer slideTackler;

        /// <summary>
        /// The formations by formationid: players in the defence, midfield and attack lines.
        /// </summary>
        static readonly int[][] formations = { new[] { 4, 4, 2 }, new[] { 4, 3, 3 }, new[] { 4, 5, 1 }, new[] { 3, 5, 2 }, new[] { 5, 3, 2 } };

        /// <summary>
        /// Home kicks off toward +x. The first playerSetup.starting squad members take positions
        /// 1 onward.
        /// </summary>
        public cTeam(cSoccerEngine soccerEngine, string homeAway, int index, SeFixtureInfo.SeFixtureInfoTeamData data)
        {
            this.soccerEngine = soccerEngine;
            this.homeAway = homeAway;
            this.index = index;
            goalDirection = index == 0 ? 1 : -1;
            int squadSize = data.players.Length - 1;
            players = new cPlayer[squadSize + 1];
            squad = new cSquad(squadSize);
            for (int i = 1; i <= squadSize; i++)
            {
                cPlayer player = new cPlayer(soccerEngine, this, i, data.players[i]);
                players[i] = player;
                playerCache[i] = player;
                if (i <= soccerEngine.matchSetup.playerSetup.starting)
                {
                    teamPos[i] = player;
                    played.Add(i);
                }
            }
        }

        public cTeam getOtherTeam()
        {
            return soccerEngine.match.teams[soccerEngine.otherTeam(homeAway)];
        }

        /// <summary>
        /// The place of position pos in the formation, facing the attack (x toward the goal
        /// attacked, y to the left), and its line: 0 the goalkeeper, 1 defence, 2 midfield, 3 attack.
        /// </summary>
        public v3d formationPlace(int pos, out int line)
        {
            int[] formation = formations[soccerEngine.match.getTeamTactics(homeAway).inst.formationid % formations.Length];
            line = 0;
            if (pos == 1)
            {
                return new v3d(-48f, 0f, 0f);
            }
            int i = Math.Min(pos - 2, 9);
            while (i >= formation[line])
            {
                i -= formation[line++];
            }
            int lineSize = formation[line++];
            float halfWidth = lineSize >= 4 ? 26f : lineSize == 3 ? 16f : lineSize == 2 ? 8f : 0f;
            return new v3d(line == 1 ? -34f : line == 2 ? -12f : 8f, lineSize > 1 ? -halfWidth + 2f * halfWidth * i / (lineSize - 1) : 0f, 0f);
        }

        /// <summary>
        /// Where the player stands in the side's shape with the ball at ball: the lines slide with
        /// the ball, pushed up with it and dropped off without it; the keeper holds his goal.
        /// </summary>
        public v3d shapeTarget(cPlayer player, v3d ball, bool attacking)
        {
            int line;
            v3d place = formationPlace(player.teamPos, out line);
            float rx = ball.vx * goalDirection, ry = ball.vy * goalDirection;
            v3d target;
            if (line == 0)
            {
                target = new v3d(-50f + Math.Max(0f, (rx + 52f) * 0.04f), Math.Max(-3f, Math.Min(3f, ry * 0.1f)), 0f);
            }
            else
            {
                target = new v3d(Math.Max(-47f, Math.Min(45f, place.vx * 0.6f + rx * 0.5f + (attacking ? 8f + 2f * line : -4f))),
                    Math.Max(-36f, Math.Min(36f, place.vy * 0.8f + ry * 0.3f)), 0f);
            }
            return v3d.pitchPos(goalDirection, target);
        }

        /// <summary>
        /// At the start of a state, each player free to do so heads for his place in the shape, the
        /// forwards of the side with the ball up on the last defender; without the ball, the
        /// nearest outfield player closes the ball down.
        /// </summary>
        public void shape(v3d ball, bool attacking, int onBall)
        {
            float now = soccerEngine.match.time;
            cPlayer presser = attacking ? null : getClosestPlayer(ball, 0f, new List<int> { teamPos[1].playerNum }).player;
            // in possession the forwards play on the last defender (the second-last opponent)
            List<float> deep = new List<float>();
            foreach (cPlayer o in getOtherTeam().teamPos.Values)
            {
                deep.Add(o.getPosition(0f).vx * goalDirection);
            }
            deep.Sort();
            float last = deep.Count > 1 ? deep[deep.Count - 2] : 0f;
            foreach (cPlayer p in teamPos.Values)
            {
                if ((attacking && p.playerNum == onBall) || p.indyUntil > now || (p.playerMoved && p.run.stop > 0f))
                {
                    continue;
                }
                int line;
                formationPlace(p.teamPos, out line);
                v3d target = p == presser ? v3d.add(ball, new v3d(-2.5f * goalDirection, 0f, 0f), true) : shapeTarget(p, ball, attacking);
                if (attacking && line == 3 && target.vx * goalDirection < last - 1f)
                {
                    target.vx = (last - 1f) * goalDirection;
                }
                float dist = v3d.dist(p.getPosition(0), new v3d(target.vx, target.vy, 0f));
                p.runTo(target, p == presser ? p.maxSpeed() * 0.8f : Math.Min(p.maxSpeed(), 2f + dist * 0.3f));
            }
        }

        /// <summary>
        /// The side's places for a restart at pos (taking: this side takes it): the shape around
        /// the ball; near either goal the box fills (the takers' midfield and attack, all of the
        /// defenders), and the side not taking it keeps 9.15 from the ball.
        /// </summary>
        public void setPieceShape(v3d pos, bool taking, float speed)
        {
            cRandom rand = soccerEngine.rand;
            float rx = pos.vx * goalDirection;
            foreach (cPlayer p in teamPos.Values)
            {
                int line;
                formationPlace(p.teamPos, out line);
                v3d target = shapeTarget(p, pos, taking);
                if (line > 0 && Math.Abs(rx) > 30f && (taking ? rx > 0f && line >= 2 : rx < 0f))
                {
                    target = v3d.pitchPos(goalDirection, new v3d(Math.Sign(rx) * (40f + rand.Float() * 9f), (rand.Float() * 2f - 1f) * 10f, 0f));
                }
                v3d off = v3d.sub(target, pos);
                off.vz = 0f;
                if (!taking && v3d.length(off) < 9.15f)
                {
                    target = v3d.add(v3d.scale(v3d.normalize(v3d.length(off) > 0.1f ? off : new v3d(-goalDirection, 0f, 0f)), 9.15f), pos);
                }
                soccerEngine.match.clampToPitch(target, 0.5f);
                p.runTo(target, speed);
            }
        }

        /// <summary>
        /// Who of this side (apart from the ignored player numbers) reaches the point first.
        /// </summary>
        public cFirstToPoint firstToPoint(v3d point, List<int> ignore)
        {
            cFirstToPoint first = new cFirstToPoint { time = float.MaxValue };
            foreach (cPlayer p in teamPos.Values)
            {
                float t = ignore.Contains(p.playerNum) ? float.MaxValue : p.getInterceptPointTime(point);
                if (t < first.time)
                {
                    first.player = p;
                    first.time = t;
                }
            }
            return first;
        }

        /// <summary>
        /// The first of this side to reach the ball along pts (the pruned indices idx up to
        /// endIdx, dt apart), allowing margin seconds; the ignored player numbers take no part.
        /// </summary>
        public cInterception checkInterception(v3d[] pts, List<int> idx, float dt, int endIdx, float margin, List<int> ignore)
        {
            List<cPlayer> candidates = new List<cPlayer>();
            foreach (cPlayer p in teamPos.Values)
            {
                if (ignore == null || !ignore.Contains(p.playerNum))
                {
                    candidates.Add(p);
                }
            }
            v3d[] from = candidates.ConvertAll(p => p.getPosition(0f)).ToArray();
            float[] speed = candidates.ConvertAll(p => p.maxSpeed()).ToArray();
            for (int k = 0; k <= endIdx; k++)
            {
                v3d pt = pts[idx[k]];
                for (int j = 0; j < candidates.Count; j++)
                {
                    if (candidates[j].timeTo(from[j], speed[j], pt, 0f) <= idx[k] * dt + margin)
                    {
                        return new cInterception(candidates[j], k);
                    }
                }
            }
            return new cInterception(null, -1);
        }

        /// <summary>
        /// A slide tackle by the player botSlideTackle sent in, when he can get within a slide
        /// (2.5) of the ball along pts; he wins it (state 13). Otherwise null.
        /// </summary>
        public cPlayResult sliderCheckInterception(v3d[] pts, List<int> idx, float dt, int endIdx, float margin)
        {
            cPlayer slider = slideTackler;
            if (slider == null || !teamPos.ContainsValue(slider))
            {
                return null;
            }
            v3d from = slider.getPosition(0);
            for (int k = 0; k <= endIdx; k++)
            {
                v3d pt = pts[idx[k]];
                float t = idx[k] * dt;
                float d = v3d.distXY(pt, from) - 2.5f;
                if (pt.vz < 0.5f && 0.3f + Math.Max(0f, d) / slider.maxSpeed() <= t + margin)
                {
                    slideTackler = null;
                    slider.move(pt, run_type.POSITIONED, slider.maxSpeed(), t, 0, 1);
                    slider.setIndependent(indyTypes.SLIDING);
                    return new cPlayResult { t = t, engineState = (int)Enums.engineTypes.TACKLED, teamInPlay = homeAway, playerOnBall = slider.playerNum, action = (int)Enums.actionTypes.TACKLE };
                }
            }
            return null;
        }

        /// <summary>
        /// Player numbers busy with an independent action (indyTypes).
        /// </summary>
        public List<int> getIndependent()
        {
            List<int> busy = new List<int>();
            foreach (cPlayer p in teamPos.Values)
            {
                if (p.indyUntil > soccerEngine.match.time)
                {
                    busy.Add(p.playerNum);
                }
            }
            return busy;
        }

        public List<int> getPlayersInCircle(v3d centre, float radius)
        {
            List<int> near = new List<int>();
            foreach (cPlayer p in teamPos.Values)
            {
                v3d pos = p.getPosition(0);
                if ((pos.vx - centre.vx) * (pos.vx - centre.vx) + (pos.vy - centre.vy) * (pos.vy - centre.vy) < radius * radius)
                {
                    near.Add(p.playerNum);
                }
            }
            return near;
        }

        /// <summary>
        /// Sends this side's nearest outfield player to block the ball carrier, goal side of where
        /// the carrier is at time t.
        /// </summary>
        public cPlayer block(cPlayer carrier, float t = 0f)
        {
            v3d carrierPos = carrier.getPosition(t);
            List<int> ignore = getIndependent();
            ignore.Add(teamPos[1].playerNum);
            cPlayer blocker = getClosestPlayer(carrierPos, 0f, ignore).player;
            if (blocker != null)
            {
                v3d toGoal = v3d.normalize(v3d.sub(new v3d(-52f * goalDirection, 0f, 0f), carrierPos));
                blocker.move(v3d.add(v3d.scale(toGoal, 1.5f), carrierPos), 1, blocker.maxSpeed() * 0.9f);
            }
            return blocker;
        }

        /// <summary>
        /// An offside result when the receiver (playerOnBall of teamInPlay, t seconds on) of this
        /// side's kicker was, at the kick, in the other half beyond the ball and all but one
        /// opponent; the free kick follows when he gets the ball. Not from a restart kick or a
        /// kick-off. Otherwise null.
        /// </summary>
        public cPlayResult checkOffsideNew(cPlayer kicker, int playerOnBall, string teamInPlay, float t)
        {
            cMatch match = soccerEngine.match;
            if (teamInPlay != homeAway || kicker.team != this || playerOnBall == kicker.playerNum
                || match.engineState == (int)Enums.engineTypes.OUT || match.engineState == (int)Enums.engineTypes.KICKOFF)
            {
                return null;
            }
            v3d receiverPos = players[playerOnBall].getPosition(0);
            float rx = receiverPos.vx * goalDirection;
            if (rx <= 0f || rx <= match.ball.getPosition(0).vx * goalDirection)
            {
                return null;
            }
            int level = 0;
            foreach (cPlayer o in getOtherTeam().teamPos.Values)
            {
                if (o.getPosition(0).vx * goalDirection >= rx)
                {
                    level++;
                }
            }
            if (level >= 2)
            {
                return null;
            }
            return new cPlayResult
            {
                t = t, engineState = (int)Enums.engineTypes.PLAY, teamInPlay = homeAway, playerOnBall = playerOnBall, action = (int)Enums.actionTypes.PASS,
                engineStateInfo = new Dictionary<string, object> { { "type", "offside" }, { "foulPos", receiverPos } }
            };
        }

        /// <summary>
        /// The player number of this side's nearest player to the point at time t.
        /// </summary>
        public int getClosePlayer(v3d point, float t, List<int> ignore)
        {
            return getClosestPlayer(point, t, ignore).player.playerNum;
        }

        public cClosestPlayer getClosestPlayer(v3d point, float t, List<int> ignore)
        {
            cClosestPlayer closest = new cClosestPlayer { dist = float.MaxValue };
            foreach (cPlayer p in teamPos.Values)
            {
                if (ignore != null && ignore.Contains(p.playerNum))
                {
                    continue;
                }
                float d = v3d.distXY(p.getPosition(t), point);
                if (d < closest.dist)
                {
                    closest.player = p;
                    closest.dist = d;
                }
            }
            return closest;
        }

        /// <summary>
        /// The side (run by the engine) decides whether its nearest outfield player, within 6 of the
        /// ball, slides in on the coming action: more often the harder its tackling style and his
        /// tackling, less on a booking.
        /// </summary>
        public void botSlideTackle()
        {
            slideTackler = null;
            cClosestPlayer closest = getClosestPlayer(soccerEngine.match.ball.getPosition(0), 0f, new List<int> { teamPos[1].playerNum });
            if (closest.player == null || closest.dist > 6f)
            {
                return;
            }
            int style = soccerEngine.match.getTeamTactics(homeAway).inst.tacklingstyle;
            if (squad.getYCs(closest.player.playerNum - 1).Count > 0)
            {
                style = Math.Max(1, style - 2);
            }
            if (soccerEngine.rand.Float() < (0.01f + 0.006f * style) * (0.5f + closest.player.attributes.tackling))
            {
                slideTackler = closest.player;
            }
        }
    }
}
