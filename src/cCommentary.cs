using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Enums;

namespace cyberio
{
    /// <summary>
    /// Turns the match's events into lines from cActionCommentary's tables, in the side's colours.
    /// Each state the display reaches is an event: a shot's outcome (Goal, Save, Miss, else Shot),
    /// a completed pass, a foul, card, injury or whistle (Foul). The event's condition bits pick
    /// the rows that fit it; when none does, its highest bit is dropped in turn. A key's kind
    /// (its first part after the table's prefix) must be the event's.
    /// Shot bits: 2 from inside the area, 4 high, 8 not a forward, 16 from the 80th minute, 32 at a
    /// corner of the goal, 64 his side behind, 128 level, 256 the away side, 512 second half.
    /// Pass bits: 2 long (over 25 m), 4 forward, 8 back, 16 square, 64 into the final third,
    /// 128 out of the own third, 256 a ball over the top. Foul bits: 2 serious (card, injury, or
    /// level at a whistle), 4 in the fouled side's attacking half.
    /// A line's text is the key's, else its kind's ("goalc-PEN"), else its table's ("goalc").
    /// </summary>
    public class cCommentary
    {
        public cMatch match;
        public Color homeColour;
        public Color awayColour;

        float lastStateTime = -1f;
        float lastLineTime;
        bool lastLineEmpty = true;
        // the last restart set up (a throw-in, corner, goal kick, penalty or free kick) and when
        int setUpKind;
        float setUpTime;
        System.Random random;

        public cCommentary(cMatch match)
        {
            this.match = match;
            random = new System.Random(match.fixtureInfo.home.clubDataID * 1000 + match.fixtureInfo.away.clubDataID);
        }

        public void SetupHomeAwayColours(Color home, Color away)
        {
            homeColour = home;
            awayColour = away;
        }

        /// <summary>
        /// The line due by sim time <paramref name="time"/>, or null when no new line is due. A line
        /// left up for 12 s is cleared with an empty one.
        /// </summary>
        public cCommentaryRes updateCommentary(float time)
        {
            cCommentaryRes res = null;
            if (match.time != lastStateTime)
            {
                lastStateTime = match.time;
                res = describeState(time);
            }
            if (res == null && !lastLineEmpty && time - lastLineTime > 12f)
            {
                res = new cCommentaryRes { text = string.Empty, colours = new[] { new Color(0f, 0f, 0f, 1f), Color.white } };
            }
            if (res != null)
            {
                lastLineTime = time;
                lastLineEmpty = res.text == string.Empty;
            }
            return res;
        }

        cCommentaryRes describeState(float time)
        {
            cMatch m = match;
            Dictionary<string, object> info = m.engineStateInfo;
            cTeam inPlay = m.teamInPlay == null ? null : m.teams[m.teamInPlay];
            if (m.engineState >= (int)engineTypes.THROWIN && m.engineState <= (int)engineTypes.PENALTY || m.engineState == (int)engineTypes.FREEKICK)
            {
                setUpKind = m.engineState;
                setUpTime = m.time;
            }
            if (m.engineState == (int)engineTypes.GOAL)
            {
                return shotLine(m.teams[(string)info["scorerTeam"]].players[(int)info["scorer"]], null);
            }
            if (m.prevAction == (int)actionTypes.SHOOT)
            {
                return shotLine(m.teams[m.prevTeamInPlay].players[m.prevPlayerOnBall], inPlay.players[m.playerOnBall]);
            }
            switch ((engineTypes)m.engineState)
            {
                case engineTypes.PLAY:
                case engineTypes.TACKLED:
                    {
                        int action = m.prevAction;
                        if ((action != (int)actionTypes.PASS && action != (int)actionTypes.LONGBALL && action != 15) || m.prevTeamInPlay != m.teamInPlay
                            || m.prevPlayerOnBall == m.playerOnBall || time - lastLineTime < 3f)
                        {
                            return null;
                        }
                        return passLine(inPlay.players[m.prevPlayerOnBall], inPlay.players[m.playerOnBall], action != (int)actionTypes.PASS);
                    }
                case engineTypes.FREEKICK:
                case engineTypes.PENALTY:
                    {
                        if ((string)info["type"] != "foul" || (m.prevEngineState >= (int)engineTypes.YELLOW && m.prevEngineState <= (int)engineTypes.SECOND_YELLOW))
                        {
                            return null;
                        }
                        v3d at = (v3d)info["foulPos"];
                        float toGoal = v3d.dist(at, new v3d(52f * inPlay.goalDirection, 0f, 0f));
                        string kind = m.engineState == (int)engineTypes.PENALTY ? "15" : toGoal < 30f ? "18" : "0";
                        return foulLine(kind, (at.vx * inPlay.goalDirection > 0f ? 4 : 0), inPlay, null);
                    }
                case engineTypes.YELLOW:
                case engineTypes.RED:
                case engineTypes.SECOND_YELLOW:
                case engineTypes.INJURY:
                    {
                        cTeam team = m.teams[(string)info["team"]];
                        string kind = m.engineState == (int)engineTypes.YELLOW ? "1" : m.engineState == (int)engineTypes.RED ? "2"
                            : m.engineState == (int)engineTypes.SECOND_YELLOW ? "17" : "20";
                        return foulLine(kind, 2, team, team.players[(int)info["playerNum"]]);
                    }
                case engineTypes.HALFTIME:
                case engineTypes.FULLTIME:
                case engineTypes.SHOOTOUT_WHISTLE:
                case engineTypes.EXTRATIME:
                    {
                        string kind = m.engineState == (int)engineTypes.HALFTIME ? "212" : m.engineState == (int)engineTypes.FULLTIME ? "214"
                            : m.engineState == (int)engineTypes.EXTRATIME ? "213" : "211";
                        return foulLine(kind, m.matchStats.teams[KEY.home].score == m.matchStats.teams[KEY.away].score ? 2 : 0, null, null);
                    }
            }
            return null;
        }

        // the outcome of shooter's shot (a goal when this is the goal state); onBall has the ball now
        cCommentaryRes shotLine(cPlayer shooter, cPlayer onBall)
        {
            cMatch m = match;
            Dictionary<string, object> info = m.engineStateInfo;
            engineTypes state = (engineTypes)m.engineState;
            cTeam side = shooter.team;
            int dir = side.goalDirection;
            bool goal = state == engineTypes.GOAL;
            bool own = goal && (string)info["team"] != side.homeAway;
            int restart = m.prevEngineState == (int)engineTypes.OUT ? setUpKind : 0;
            v3d at = info != null && info.ContainsKey("pos") ? (v3d)info["pos"] : info != null && info.ContainsKey("pPos") ? (v3d)info["pPos"] : m.ball.getPosition(0f);
            v3d from = shooter.getPosition(0f);
            string kind = own ? "OG" : restart == (int)engineTypes.PENALTY ? "PEN" : restart == (int)engineTypes.FREEKICK ? "FK"
                : v3d.dist(from, new v3d(52f * dir, 0f, 0f)) < 11f ? "SLOT" : setUpKind == (int)engineTypes.CORNER && m.time - setUpTime < 20f && goal ? "CORNER" : "";
            string scoring = own ? side.getOtherTeam().homeAway : side.homeAway;
            int us = m.matchStats.teams[side.homeAway].score - (goal && !own ? 1 : 0);
            int them = m.matchStats.teams[side.getOtherTeam().homeAway].score - (own ? 1 : 0);
            float minute = m.simTimeToMatchTime(m.time) / 60f;
            int bits = (m.soccerEngine.inPenaltyArea(from, dir) ? 2 : 0) | (at.vz > 1.2f ? 4 : 0)
                | ((shooter.attributes.position & Constants.outfieldPos[2]) == 0 ? 8 : 0) | (minute >= 80f ? 16 : 0)
                | (Math.Abs(at.vy) > 1.8f ? 32 : 0) | (us < them ? 64 : 0) | (us == them ? 128 : 0)
                | (side.homeAway == KEY.away ? 256 : 0) | (minute >= 45f ? 512 : 0);
            cNewComm[] table;
            string name;
            cPlayer other = null;
            if (goal)
            {
                table = cActionCommentary.Goal;
                name = "goalc";
            }
            else if (state == engineTypes.SAVE || state == engineTypes.FREEBALL)
            {
                table = cActionCommentary.Save;
                name = "savec";
                other = onBall;
            }
            else if (state == engineTypes.CROSSBAR || state == engineTypes.THROWIN || state == engineTypes.CORNER || state == engineTypes.GOALKICK)
            {
                table = cActionCommentary.Miss;
                name = "missc";
            }
            else
            {
                table = cActionCommentary.Shot;
                name = "shotc";
                kind = "";
            }
            cCommentaryRes res = line(table, name, kind, bits, m.teams[scoring], shooter, other);
            if (res != null)
            {
                res.flashing = goal;
            }
            return res;
        }

        cCommentaryRes passLine(cPlayer passer, cPlayer receiver, bool overTop)
        {
            int dir = passer.team.goalDirection;
            v3d passerPos = passer.getPosition(0f), receiverPos = receiver.getPosition(0f);
            float forward = (receiverPos.vx - passerPos.vx) * dir;
            int bits = (v3d.dist(passerPos, receiverPos) > 25f ? 2 : 0) | (forward > 10f ? 4 : 0) | (forward < -5f ? 8 : 0) | (Math.Abs(forward) <= 5f ? 16 : 0)
                | (receiverPos.vx * dir > 17f ? 64 : 0) | (passerPos.vx * dir > -17f ? 128 : 0) | (overTop ? 256 : 0);
            string from = role(passer, passerPos), to = role(receiver, receiverPos);
            if (to.StartsWith("W") && from.StartsWith("W") && passerPos.vy * receiverPos.vy > 0f)
            {
                to += "S";
            }
            return line(cActionCommentary.Pass, "comm-3", from + "_" + to, bits, passer.team, passer, receiver);
        }

        // DEF, MID or FWD by the player's position, W in front when he is out wide (forwards are never wide)
        static string role(cPlayer player, v3d at)
        {
            int position = player.attributes.position;
            string line = (position & Constants.outfieldPos[2]) != 0 ? "FWD" : (position & Constants.outfieldPos[1]) != 0 ? "MID" : "DEF";
            return line != "FWD" && Math.Abs(at.vy) > 20f ? "W" + line : line;
        }

        cCommentaryRes foulLine(string kind, int bits, cTeam side, cPlayer player)
        {
            return line(cActionCommentary.Foul, "foulc", kind, bits, side, player, null);
        }

        /// <summary>
        /// The keys of that kind in the rows that fit the most of the bits: a row fits bits m when
        /// m holds all its first value's bits and none outside its second's; while no row of the
        /// kind fits, the highest bit is dropped. Empty when none fits even no bits.
        /// </summary>
        public static List<string> FittingKeys(cNewComm[] table, int bits, string kind)
        {
            for (int m = bits; ; m &= ~(1 << System.Numerics.BitOperations.Log2((uint)m)))
            {
                List<string> keys = table.Where(r => (r.requiredBits & ~m) == 0 && (m & ~r.allowedBits) == 0)
                    .SelectMany(r => r.keys).Where(k => KindOf(k) == kind).ToList();
                if (keys.Count > 0 || m == 0)
                {
                    return keys;
                }
            }
        }

        /// <summary>
        /// A line from one of the fitting keys (FittingKeys) in the side's colour, with the text
        /// on it black or white; null when none fits.
        /// </summary>
        cCommentaryRes line(cNewComm[] table, string name, string kind, int bits, cTeam side, cPlayer player, cPlayer player2)
        {
            List<string> keys = FittingKeys(table, bits, kind);
            if (keys.Count == 0)
            {
                return null;
            }
            string key = keys[random.Next(keys.Count)];
            string text = Translation.GetText(key);
            if (text == key)
            {
                text = Translation.GetText(name + "-" + kind);
            }
            if (text == name + "-" + kind)
            {
                text = Translation.GetText(name);
            }
            var values = new Dictionary<string, string>
            {
                { "player", player == null ? "" : player.attributes.surName },
                { "player2", player2 == null ? "" : player2.attributes.surName },
                { "team", side == null ? "" : (side.homeAway == KEY.home ? match.fixtureInfo.home : match.fixtureInfo.away).name },
                { "score", match.fixtureInfo.home.name + " " + match.matchStats.teams[KEY.home].score + " - "
                    + match.matchStats.teams[KEY.away].score + " " + match.fixtureInfo.away.name }
            };
            Color bar = side == null ? new Color(0.15f, 0.15f, 0.15f, 1f) : side.homeAway == KEY.home ? homeColour : awayColour;
            Color ink = 0.3f * bar.r + 0.59f * bar.g + 0.11f * bar.b > 0.6f ? new Color(0f, 0f, 0f, 1f) : Color.white;
            return new cCommentaryRes { text = Translation.TemplateReplace(text, values), colours = new[] { bar, ink } };
        }

        /// <summary>
        /// The kind of a key: the part after its table's prefix ("comm-3-", "goalc-" ...), a pass's
        /// "FROM_TO", a foul's number; a shot's PEN, FK, SLOT, CORNER, OG, or "" for open play.
        /// </summary>
        public static string KindOf(string key)
        {
            string[] parts = key.Split('-');
            if (parts[0] == "comm" && parts[1] == "3")
            {
                return parts[2];
            }
            string kind = parts[1];
            if (parts[0] == "comm" || parts[0] == "foulc")
            {
                return kind;
            }
            return kind.StartsWith("PEN") ? "PEN" : kind.StartsWith("FK") ? "FK" : kind == "SLOT" ? "SLOT"
                : kind == "CORNER_GOAL" ? "CORNER" : kind == "OG_BACKPASS" ? "OG" : "";
        }
    }
}
