/*
 * Runs one match as a chain of timed engine states. start lines the sides up and queues the
 * kick-off, and update calls advance once for each state whose end the target time has passed.
 * advance moves the clocks of players, officials and ball on to the new state's start, and applies
 * a half's whistle where it is due. It then installs the queued result as the current state, and
 * begin lets that state act, which queues the next result and its length through act or after.
 * Shots, goals, cards, injuries, substitutions and corners go into matchStats as they happen, each
 * state leaves a snapshot in stateHistory, and each side's two tactics entries let changes wait
 * for the next set piece.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Enums;

namespace cyberio
{
    /// <summary>
    /// One match: its sides, ball, officials and figures, and the engine state machine that update
    /// runs. Engine states are numbered as Enums.engineTypes lists; "time" is the sim time at which
    /// the current state began, and each state lasts timeTaken. At the start of a state the player
    /// on the ball acts (or the restart, goal, card ... is dealt with); what that leads to is the
    /// next state. Sim time runs in match seconds: a half is 45 minutes and its added time.
    /// </summary>
    public class cMatch
    {
        /// <summary>
        /// Set by the constructor to the match built most recently.
        /// </summary>
        public static cMatch instance;

        public cSoccerEngine soccerEngine;
        public SeController seController;
        public SeFixtureInfo.SeFixtureInfoData fixtureInfo;

        /// <summary>
        /// Keyed by KEY.home and KEY.away; teamInPlay and the stats dictionaries use the same keys.
        /// </summary>
        public Dictionary<string, cTeam> teams;
        public cBall ball;
        public cReferee referee;
        public cPhysio physio;
        public cMatchStats matchStats;
        public cCommentary commentary;
        /// <summary>
        /// The commentary bar of the match screen; null when the match runs without one.
        /// </summary>
        public GameObject commBar;
        public cMinorityReport minorityReport;

        public float time;
        /// <summary>
        /// The current state's length in sim seconds; update advances once time plus this is
        /// reached, and full time sets it to float.MaxValue so nothing follows.
        /// </summary>
        public float timeTaken;
        public int engineState;
        public int prevEngineState;
        public int nextEngineState;
        /// <summary>
        /// What the current state needs, by key: a restart's "pos" and "restart", a foul's
        /// "foulPos", a card's or injury's "team" and "playerNum", and so on; begin's handlers cast
        /// each value to the type they expect, so a missing key throws KeyNotFoundException and a
        /// wrong type InvalidCastException.
        /// </summary>
        public Dictionary<string, object> engineStateInfo;
        public Dictionary<string, object> prevEngineStateInfo;
        /// <summary>
        /// The start of the previous state, kept when advance moves time on.
        /// </summary>
        public float prevStateTime;
        public int prevAction;
        /// <summary>
        /// A playerNum in teams[teamInPlay].players; together with teamInPlay it names the player
        /// the state centres on.
        /// </summary>
        public int playerOnBall;
        public string teamInPlay;
        public int prevPlayerOnBall;
        public string prevTeamInPlay;
        /// <summary>
        /// The ball came to the player on it in a back pass (his keeper may not pick it up).
        /// </summary>
        public bool backpass;

        /// <summary>
        /// How far (sim seconds) the display may look ahead for highlights; this engine finds them
        /// as they start (minorityReport).
        /// </summary>
        public float aheadTime;
        /// <summary>
        /// 0 outside a highlight, 1 while the display shows one; the display enters no highlight
        /// while it is 2.
        /// </summary>
        public int highlightState;
        public bool halfTimeRun;
        public MatchEvent currentEvent;
        public MatchEvent lastEvent;
        /// <summary>
        /// One entry per state begun, in order of start time; GetFutureLiveStateIndex searches it
        /// backwards.
        /// </summary>
        public List<cStateSnapshot> stateHistory = new List<cStateSnapshot>();

        public string debugAction;
        public int[] debugCepts = new int[2];

        /// <summary>
        /// The result that becomes the next state when the current one ends; begin's handlers set
        /// it through after, and full time sets it to null.
        /// </summary>
        cPlayResult pending;
        // per side: the tactics in force and the tactics as last set
        Dictionary<string, cTactics[]> tactics = new Dictionary<string, cTactics[]>();
        // the half being played: two of 90 minutes (0, 1), then extra time's (2, 3)
        public int half;
        /// <summary>
        /// Sim time of the half's first kick-off; kick-offs after goals leave it alone.
        /// </summary>
        float halfStart;
        /// <summary>
        /// Match clock from which the half may be whistled: the end of its regular time plus random
        /// added time, set in kickOff.
        /// </summary>
        float halfEnd;
        /// <summary>
        /// The clock shown during whistles and the shoot-out: the end of the regular time of the
        /// half just finished.
        /// </summary>
        float frozenClock;
        /// <summary>
        /// The last time update was asked to reach, i.e. the moment on show; states starting after
        /// it have not been reached by the display yet.
        /// </summary>
        float lastTime;
        // the last shot: its taker, the pass that made it, and how it counted
        cPlayer lastShooter;
        int lastAssister;
        bool lastShotCounted;
        bool lastShotOnTarget;
        bool lastShotPenalty;
        /// <summary>
        /// Kicks taken in the shoot-out, home at 0 and away at 1; the parity of their sum says
        /// whose turn it is.
        /// </summary>
        int[] shootoutKicks = new int[2];
        // the kind of restart an OUT state takes (its set-up state), else 0
        int restart;

        /// <summary>
        /// Both tactics entries of a side start as copies of the fixture's instructions, so the
        /// tactics in force and the latest tactics agree until a change is made.
        /// </summary>
        public cMatch(cSoccerEngine soccerEngine, SeFixtureInfo fixInfo)
        {
            instance = this;
            this.soccerEngine = soccerEngine;
            seController = soccerEngine.seController;
            fixtureInfo = fixInfo.fixtureInfo;
            foreach (string side in new[] { KEY.home, KEY.away })
            {
                cTactics[] sideTactics = { new cTactics(), new cTactics() };
                sideTactics[0].inst.copy((side == KEY.home ? fixtureInfo.home : fixtureInfo.away).inst);
                sideTactics[1].inst.copy(sideTactics[0].inst);
                tactics[side] = sideTactics;
            }
            teams = new Dictionary<string, cTeam>
            {
                { KEY.home, new cTeam(soccerEngine, KEY.home, 0, fixtureInfo.home) },
                { KEY.away, new cTeam(soccerEngine, KEY.away, 1, fixtureInfo.away) }
            };
            ball = new cBall();
            // The ball starts at rest on the centre spot, so its position can be read before the
            // first kick-off.
            ball.kick(new p3d(new v3d(0f, 0f, 0f), new v3d(0f, 0f, 0f)), false, false);
            referee = new cReferee(soccerEngine);
            physio = new cPhysio(soccerEngine);
            matchStats = new cMatchStats(fixtureInfo);
            commentary = new cCommentary(this);
            minorityReport = new cMinorityReport();
        }

        /// <summary>
        /// Joins the match to the screen that shows it, and to that screen's commentary bar.
        /// </summary>
        public void setController(SeController controller)
        {
            seController = controller;
            // GameObject.Find gives null when the bar is not in the scene.
            commBar = GameObject.Find("OverlayCanvasMatch/MatchOverlay/CommentryBox");
        }

        /// <summary>
        /// The intro (250): both sides lined up for the home side's kick-off.
        /// </summary>
        public void start()
        {
            // The intro lasts 10 sim seconds; lineUp places both sides at once, and its kick-off,
            // taken by the home side, waits in pending.
            engineState = (int)engineTypes.INTRO;
            time = 0f;
            timeTaken = 10f;
            currentEvent = MatchEvent.KICK_OFF;
            pending = lineUp(KEY.home, true);
            nextEngineState = pending.engineState;
        }

        /// <summary>
        /// Runs the engine up to sim time <paramref name="time"/> (dt is the frame's sim step) and
        /// returns the time reached.
        /// </summary>
        public float update(float time, float dt, bool live)
        {
            // Each pass runs one state change. With time 30, timeTaken 5 and a target of 42, the
            // state ending at 35 is advanced; if the next one lasts 10 it ends at 45 and the loop
            // stops. Full time ends the loop by the state check as well as by its float.MaxValue
            // length.
            while (engineState != (int)engineTypes.FULLTIME && this.time + timeTaken <= time)
            {
                advance();
            }
            // The target is returned as given, not the start of the state reached.
            lastTime = time;
            return time;
        }

        /// <summary>
        /// The match clock, in match seconds, at sim time <paramref name="time"/>: still at 0 in the
        /// intro and standing at the end of the half at the whistle.
        /// </summary>
        public float simTimeToMatchTime(float time)
        {
            if (engineState == (int)engineTypes.INTRO)
            {
                return 0f;
            }
            // At a whistle and through the shoot-out the clock stands still at frozenClock, which
            // whistle sets.
            if (engineState == (int)engineTypes.HALFTIME || engineState == (int)engineTypes.FULLTIME || engineState == (int)engineTypes.EXTRATIME
                || engineState == (int)engineTypes.SHOOTOUT_WHISTLE || engineState == (int)engineTypes.SHOOTOUT)
            {
                return frozenClock;
            }
            // Otherwise the clock is the half's starting clock plus the sim time since its
            // kick-off. In half 1 with halfStart 3000, sim time 3600 gives 2700 + 600 = 3300
            // (55:00). Before halfStart it does not fall below the half's start.
            return halfClock(half) + Math.Max(0f, time - halfStart);
        }

        // the clock at the start of half h: two halves of 45 minutes, then extra time's two of 15
        static float halfClock(int h)
        {
            // For h = 3 this is 2 × 2700 + 1 × 900 = 6300 (105:00); h = 4 gives 7200, the end of
            // extra time.
            return Math.Min(h, 2) * 2700f + Math.Max(h - 2, 0) * 900f;
        }

        /// <summary>
        /// The stateHistory index of the state <paramref name="ahead"/> states after the one
        /// being shown.
        /// </summary>
        public int GetFutureLiveStateIndex(int ahead)
        {
            // Walks back from the newest snapshot to the last one starting at or before lastTime
            // (stopping at index 0), then steps ahead and clamps to the newest. With 10 snapshots,
            // the shown state at index 6 and ahead 2, the result is 8.
            int i = stateHistory.Count - 1;
            while (i > 0 && stateHistory[i].time > lastTime)
            {
                i--;
            }
            return Math.Min(stateHistory.Count - 1, i + ahead);
        }

        /// <summary>
        /// latest gives the tactics as last set (changes still pending included); otherwise the
        /// tactics in force on the pitch, which take the changes at the next stoppage.
        /// </summary>
        public cTactics getTeamTactics(string homeAway, bool latest = false)
        {
            // Index 0 is in force and index 1 the latest; setUp copies 1 into 0 when 1 is pending.
            return tactics[homeAway][latest ? 1 : 0];
        }

        public bool isSubState(int state)
        {
            return state == (int)engineTypes.SUBSTITUTION || state == 505;
        }

        public bool IsCorner()
        {
            // Also true during the OUT state that takes a corner, because restart remembers the
            // kind of set-up that led to it.
            return engineState == (int)engineTypes.CORNER
                || (engineState == (int)engineTypes.OUT && restart == (int)engineTypes.CORNER);
        }

        /// <summary>
        /// At full time: whether every player has walked off, by the time last shown.
        /// </summary>
        public bool allPlayersOffPitch()
        {
            foreach (cTeam t in teams.Values)
            {
                foreach (cPlayer p in t.teamPos.Values)
                {
                    // Runs are rebased to the current state's start, so lastTime - time is the
                    // shown moment in that frame; only players still in teamPos are checked.
                    if (soccerEngine.isOnPitch(p.getPosition(lastTime - time), 0f))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Moves the point, in place, to at least margin inside the touchlines and goal lines.
        /// </summary>
        public void clampToPitch(v3d pos, float margin)
        {
            // The pitch dimensions act as half sizes about the centre: if pitch.vx were 52 and
            // margin 0.1, an x of 60 would become 51.9 and -60 would become -51.9. Height (vz) is
            // left as it is.
            v3d pitch = soccerEngine.matchSetup.dimensions.pitch;
            pos.vx = Math.Max(-(pitch.vx - margin), Math.Min(pitch.vx - margin, pos.vx));
            pos.vy = Math.Max(-(pitch.vy - margin), Math.Min(pitch.vy - margin, pos.vy));
        }

        /// <summary>
        /// An animation the engine asks for: drawing only, the match screen plays none.
        /// </summary>
        public void AddPlayerAnimation(cPlayerAnimation animation)
        {
        }

        public void AddPlayerAnimation(cPlayer player, PlayerAnimation animation, float time)
        {
        }

        float clock
        {
            // The match clock at the start of the current state.
            get { return simTimeToMatchTime(time); }
        }

        cPlayer onBall
        {
            get { return teams[teamInPlay].players[playerOnBall]; }
        }

        static bool inPlay(int state)
        {
            // States whose length counts as possession for teamInPlay in advance.
            return state == (int)engineTypes.PLAY || state == (int)engineTypes.FREEBALL || state == (int)engineTypes.CROSSBAR || state == (int)engineTypes.OUT
                || state == (int)engineTypes.KICKOFF || state == (int)engineTypes.TACKLED || state == (int)engineTypes.SAVE;
        }

        // the current state ends: everything moves on to its end, which starts the pending state
        void advance()
        {
            // The pending result is taken before begin replaces it.
            cPlayResult result = pending;
            float t = timeTaken;
            if (inPlay(engineState))
            {
                // Possession grows by the length of the state just ended and is credited to the
                // side that had the ball in it.
                matchStats.teams[teamInPlay].poss += t;
            }
            foreach (cTeam team in teams.Values)
            {
                // Every player in playerCache is rebased, bench and sent-off players too, so all
                // run times stay measured from the new state's start.
                foreach (cPlayer p in team.playerCache.Values)
                {
                    p.run = cRun.rebase(p.run, t);
                    p.startPosition = p.getPosition(0f);
                    p.startVelocity = p.getVelocity(0f);
                    // A run that has already stopped by the new start means the player stands
                    // still.
                    if (p.run.stop <= 0f)
                    {
                        p.playerMoved = false;
                    }
                    cPlayer onPitch;
                    // Only the player holding his slot in teamPos tires, at 0.0025 a sim second,
                    // so a 10 s state costs 0.025; fitness never goes below 0.
                    if (team.teamPos.TryGetValue(p.teamPos, out onPitch) && onPitch == p)
                    {
                        cPlayerStats stats = matchStats.teams[team.homeAway].playerStats[p.playerNum];
                        stats.fitness = Math.Max(0f, stats.fitness - t * 0.0025f);
                    }
                }
            }
            referee.run = cRun.rebase(referee.run, t);
            physio.run = cRun.rebase(physio.run, t);
            // Referee, physio and ball are rebased the same way, so every getPosition(0) reads the
            // new state's start.
            ball.movement = ball.movement.rebase(t);
            prevStateTime = time;
            time += t;
            foreach (cTeam team in teams.Values)
            {
                foreach (cPlayer p in team.teamPos.Values)
                {
                    // A dive lasts only while indyUntil is after the new state's start.
                    p.isDiving = p.isDiving && p.indyUntil > time;
                }
            }
            // The previous state's values are saved before they are overwritten; commentary and
            // act compare against them.
            prevEngineState = engineState;
            prevEngineStateInfo = engineStateInfo;
            prevTeamInPlay = teamInPlay;
            prevPlayerOnBall = playerOnBall;
            int next = result.engineState;
            // The whistle waits for a state of play or a restart. Once the clock at the new start
            // has reached halfEnd, that state is replaced by whistle's result, so goals, cards,
            // injuries and OUT states run on past halfEnd. With halfEnd 2850, a PLAY due at clock
            // 2852 becomes half time.
            if ((next == (int)engineTypes.PLAY || next == (int)engineTypes.FREEBALL || next == (int)engineTypes.TACKLED || next == (int)engineTypes.THROWIN
                || next == (int)engineTypes.CORNER || next == (int)engineTypes.GOALKICK || next == (int)engineTypes.FREEKICK) && clock >= halfEnd)
            {
                result = whistle();
            }
            engineState = result.engineState;
            engineStateInfo = result.engineStateInfo;
            teamInPlay = result.teamInPlay;
            playerOnBall = result.playerOnBall;
            prevAction = result.action;
            backpass = result.backpass;
            // An OUT state's info carries the kind of set-up that led to it.
            restart = engineState == (int)engineTypes.OUT ? (int)engineStateInfo["restart"] : 0;
            // The referee keeps his booking state only through the card states, and the physio
            // keeps his state only through injury and treatment.
            if (engineState < (int)engineTypes.YELLOW || engineState > (int)engineTypes.SECOND_YELLOW)
            {
                referee.refState = RefState.None;
            }
            if (engineState != (int)engineTypes.INJURY && engineState != (int)engineTypes.PHYSIO)
            {
                physio.physioState = PhysioState.None;
            }
            // begin sets pending and timeTaken for the state just started; nextEngineState mirrors
            // pending and is 0 when there is none.
            begin();
            nextEngineState = pending == null ? 0 : pending.engineState;
            stateHistory.Add(new cStateSnapshot { time = time, engineState = engineState, ball = { movement = ball.movement.serialize() } });
        }

        // the end of a half: half time (of extra time too), or the end of the match; a tie that must
        // have a winner goes to extra time when level after 90 minutes, to a shoot-out when level after 120
        cPlayResult whistle()
        {
            // The clock stops at the end of the half's regular time, e.g. 2700 for half 0, however
            // much added time was played. Even halves (0, 2) lead to a break. After an odd half,
            // seController decides whether the match ends; otherwise half 1 leads to extra time
            // and half 3 to the shoot-out.
            frozenClock = halfClock(half + 1);
            engineTypes next = half % 2 == 0 ? engineTypes.HALFTIME
                : !seController.CheckForShootout((int)engineTypes.SHOOTOUT_WHISTLE) ? engineTypes.FULLTIME
                : half == 1 ? engineTypes.EXTRATIME : engineTypes.SHOOTOUT_WHISTLE;
            // The side and player on the ball carry over, so the whistle state still names them.
            return new cPlayResult { engineState = (int)next, teamInPlay = teamInPlay, playerOnBall = playerOnBall };
        }

        // the state that just began does its work and sets what follows
        void begin()
        {
            cRandom rand = soccerEngine.rand;
            switch ((engineTypes)engineState)
            {
                case engineTypes.PLAY:
                case engineTypes.TACKLED:
                    // Both sides take up their shape around the ball before the player on it
                    // chooses.
                    currentEvent = MatchEvent.FREE_PLAY;
                    shapeAll();
                    // A shot that ends tackled was blocked. The ball comes off the blocker at 0.3
                    // of its speed, turned back, plus a random push from randXY of 2 to 6; a
                    // result from checkDelayedEvents takes the place of this action.
                    if (engineState == (int)engineTypes.TACKLED && prevAction == (int)actionTypes.SHOOT)
                    {
                        cPlayer blocker = onBall;
                        act(blocker.checkDelayedEvents() ?? loose(blocker, v3d.add(v3d.scale(ball.getVelocity(0f), -0.3f), rand.randXY(2f + rand.Float() * 4f))));
                    }
                    else
                    {
                        act(onBall.orchestrate());
                    }
                    break;
                case engineTypes.FREEBALL:
                    {
                        // the keeper parries the ball away from his goal, or round his post
                        cPlayer keeper = onBall;
                        keeper.updateForm((int)actionTypes.TACKLE, true, 1f, 1f, 0f);
                        // The parry goes along the keeper's side's attacking direction, away from
                        // his goal, with chance 0.6, and the other way with chance 0.4. It moves
                        // 2-8 along the pitch, 3-9 sideways on the side the ball is already on,
                        // and 0-3 upward.
                        float back = rand.Float() < 0.4f ? -1f : 1f;
                        v3d v = new v3d(keeper.team.goalDirection * back * (2f + rand.Float() * 6f), (ball.getPosition(0f).vy < 0f ? -1f : 1f) * (3f + rand.Float() * 6f), rand.Float() * 3f);
                        act(keeper.checkDelayedEvents() ?? loose(keeper, v));
                        break;
                    }
                case engineTypes.CROSSBAR:
                    {
                        cPlayer shooter = onBall;
                        // The ball leaves the woodwork from the hit point with the rebound
                        // velocity that the collision stored.
                        ball.kick(new p3d((v3d)engineStateInfo["pPos"], (v3d)engineStateInfo["pVel"]), false, true);
                        act(shooter.checkDelayedEvents() ?? shooter.interceptFreeBallNew(ball.movement, 1 / 15f, "", true, true, new List<cPlayer> { shooter }));
                        break;
                    }
                case engineTypes.OUT:
                    restartKick();
                    break;
                case engineTypes.KICKOFF:
                    kickOff();
                    break;
                case engineTypes.GOAL:
                    goal();
                    break;
                case engineTypes.SAVE:
                    {
                        // the keeper holds the ball while the sides take up their shape
                        cPlayer keeper = onBall;
                        // The keeper holds the ball at his own position for 2 to 6 seconds; play
                        // then goes on with him on the ball.
                        ball.kick(new p3d(keeper.getPosition(0f), new v3d(0f, 0f, 0f)), true, false);
                        ball.player = keeper;
                        shapeAll();
                        currentEvent = MatchEvent.KEEPER_HOLDING;
                        act(keeper.checkDelayedEvents() ?? new cPlayResult { t = 2f + rand.Float() * 4f, engineState = (int)engineTypes.PLAY, teamInPlay = keeper.team.homeAway, playerOnBall = keeper.playerNum, action = 14 });
                        break;
                    }
                case engineTypes.THROWIN:
                case engineTypes.CORNER:
                case engineTypes.GOALKICK:
                case engineTypes.PENALTY:
                case engineTypes.FREEKICK:
                    setUp();
                    break;
                case engineTypes.FULLTIME:
                    foreach (cTeam t in teams.Values)
                    {
                        foreach (cPlayer p in t.teamPos.Values)
                        {
                            // Everyone on the pitch walks to (0, -44) and the ball stops.
                            p.runTo(new v3d(0f, -44f, 0f), 3f);
                        }
                    }
                    ball.kick(new p3d(ball.getPosition(0f), new v3d(0f, 0f, 0f)), false, false);
                    // With no pending state and an endless length the match stops here; update's
                    // loop also ends on FULLTIME.
                    pending = null;
                    timeTaken = float.MaxValue;
                    break;
                case engineTypes.SHOOTOUT_WHISTLE:
                    // After 8 seconds the shoot-out starts; shootoutKick works out the kicking
                    // side itself from the kicks taken.
                    after(8f, new cPlayResult { engineState = (int)engineTypes.SHOOTOUT, teamInPlay = KEY.home });
                    break;
                case engineTypes.EXTRATIME:
                case engineTypes.HALFTIME:
                    foreach (cTeam t in teams.Values)
                    {
                        // The sides change ends and the half number goes up. After 20 seconds both
                        // sides are placed at once for the kick-off, taken by the home side in
                        // halves 0 and 2 and by the away side in halves 1 and 3.
                        t.goalDirection = -t.goalDirection;
                    }
                    seController.ChangeEnds();
                    half++;
                    after(20f, lineUp(half % 2 == 0 ? KEY.home : KEY.away, true));
                    break;
                case engineTypes.YELLOW:
                case engineTypes.RED:
                case engineTypes.SECOND_YELLOW:
                    card();
                    break;
                case engineTypes.CARD_PENDING:
                    // After 2 seconds comes the card itself, whose state the info names under
                    // "cardState". The same info is passed on, since card reads the team, player,
                    // restart state and foul spot from it.
                    after(2f, new cPlayResult { engineState = (int)engineStateInfo["cardState"], engineStateInfo = engineStateInfo, teamInPlay = teamInPlay, playerOnBall = playerOnBall });
                    break;
                case engineTypes.INJURY:
                    injury();
                    break;
                case engineTypes.PHYSIO:
                    treatment();
                    break;
                case engineTypes.SUBSTITUTION:
                    substitute();
                    break;
                case engineTypes.SHOOTOUT:
                    shootoutKick();
                    break;
            }
        }

        /// <summary>
        /// Queues the next state and sets how long the current one lasts.
        /// </summary>
        void after(float t, cPlayResult next)
        {
            pending = next;
            timeTaken = t;
        }

        // the action's outcome is the next state; a shot goes into the figures as it is struck
        void act(cPlayResult result)
        {
            // A shot counts in the figures when it is struck, and only if its info has
            // "countAsShot". It is on target only if it is counted, marked on target and not
            // blocked (TACKLED).
            if (result.action == (int)actionTypes.SHOOT && result.engineStateInfo != null && result.engineStateInfo.ContainsKey("countAsShot"))
            {
                cPlayer shooter = onBall;
                cTeamStats ts = matchStats.teams[shooter.team.homeAway];
                lastShooter = shooter;
                lastShotCounted = (bool)result.engineStateInfo["countAsShot"];
                lastShotOnTarget = lastShotCounted && (bool)result.engineStateInfo["shotOnTarget"] && result.engineState != (int)engineTypes.TACKLED;
                // The shot is a penalty when this state is the OUT state taking a penalty.
                lastShotPenalty = restart == (int)engineTypes.PENALTY;
                // The assist goes to a different player of the same side whose last action was a
                // pass; 0 means none.
                lastAssister = prevTeamInPlay == teamInPlay && prevPlayerOnBall != shooter.playerNum && prevAction == (int)actionTypes.PASS ? prevPlayerOnBall : 0;
                ts.shot += lastShotCounted ? 1 : 0;
                ts.shotot += lastShotOnTarget ? 1 : 0;
                currentEvent = MatchEvent.SHOT;
                // The highlight covers the shot's flight and 4 seconds more.
                highlight(result.t + 4f);
            }
            // Each state lasts at least 0.01 s, so sim time always moves on.
            after(Math.Max(result.t, 0.01f), result);
        }

        void highlight(float length)
        {
            // Marks a highlight from the current state's start; hasChanges tells the display there
            // is a new one.
            minorityReport.startTime = time;
            minorityReport.endTime = time + length;
            minorityReport.hasChanges = true;
        }

        // the ball knocked loose off player with velocity v
        public cPlayResult loose(cPlayer player, v3d v)
        {
            // The free flight under gravity 9.81 becomes the ball's movement, flagged as a
            // deflection, and whoever reaches it first decides the next state.
            p3d free = player.calcFreeBall(v, 9.81f);
            ball.kick(free, false, true);
            return player.interceptFreeBallNew(free, 1 / 15f, "", true, true, new List<cPlayer> { player });
        }

        void shapeAll()
        {
            v3d ballPos = ball.getPosition(0f);
            foreach (cTeam t in teams.Values)
            {
                // The side in possession shapes as the attacking side around the player on the
                // ball.
                t.shape(ballPos, t.homeAway == teamInPlay, playerOnBall);
            }
        }

        /// <summary>
        /// Both sides line up in their halves for a kick-off by side kicking, placed there at once or
        /// running there; the kick-off state that follows, with its taker.
        /// </summary>
        cPlayResult lineUp(string kicking, bool place)
        {
            // The kicking side needs an outfield player, because taker is placed without a null
            // check.
            cPlayer taker = null;
            var spot = new Dictionary<cPlayer, v3d>();
            foreach (cTeam t in teams.Values)
            {
                int dir = t.goalDirection;
                foreach (cPlayer p in t.teamPos.Values)
                {
                    v3d target = t.shapeTarget(p, new v3d(0f, 0f, 0f), false);
                    // The shape target is turned into the side's own frame, with positive x toward
                    // the goal it attacks, and x is capped at -1, so everyone stands at least 1 m
                    // inside his own half.
                    v3d rel = new v3d(Math.Min(target.vx * dir, -1f), target.vy * dir, 0f);
                    // The other side keeps 9.5 m from the centre: a player at (-4, 3), 5 m away,
                    // is pushed out to (-7.6, 5.7).
                    if (t.homeAway != kicking && v3d.length(rel) < 9.5f)
                    {
                        rel = v3d.scale(v3d.normalize(rel), 9.5f);
                    }
                    spot[p] = v3d.pitchPos(dir, rel);
                    // The taker is the kicking side's outfield player standing nearest the centre.
                    if (t.homeAway == kicking && p.teamPos != 1 && (taker == null || v3d.length(rel) < v3d.length(spot[taker])))
                    {
                        taker = p;
                    }
                }
            }
            // The taker stands 0.3 m behind the spot.
            spot[taker] = new v3d(-0.3f * taker.team.goalDirection, 0f, 0f);
            foreach (var s in spot)
            {
                // place puts every player straight onto his spot at rest; otherwise the players
                // run there.
                if (place)
                {
                    s.Key.run = new cRun(s.Value, new v3d(0f, 0f, 0f));
                }
                else
                {
                    s.Key.move(s.Value, 1, 5f);
                }
            }
            return new cPlayResult { engineState = (int)engineTypes.KICKOFF, teamInPlay = kicking, playerOnBall = taker.playerNum };
        }

        void kickOff()
        {
            // Regular time and added time are set only at a half's first kick-off, not after a
            // goal. Halves 0 and 1 get 60 to 240 s added and extra-time halves 0 to 60 s, so half
            // 2 can be whistled from clock 6300 to 6360.
            if (prevEngineState != (int)engineTypes.GOAL)
            {
                halfStart = time;
                halfEnd = halfClock(half + 1) + (half < 2 ? 60f + soccerEngine.rand.Float() * 180f : soccerEngine.rand.Float() * 60f);
            }
            cPlayer taker = onBall;
            taker.run = new cRun(new v3d(-0.3f * taker.team.goalDirection, 0f, 0f), new v3d(0f, 0f, 0f));
            ball.kick(new p3d(new v3d(0f, 0f, 0f), new v3d(0f, 0f, 0f)), false, false);
            // The kick-off goes along the ground to the team-mate nearest the centre spot.
            cPlayer mate = taker.team.getClosestPlayer(new v3d(0f, 0f, 0f), 0f, new List<int> { taker.playerNum }).player;
            currentEvent = MatchEvent.KICK_OFF;
            act(taker.pass(new Dictionary<string, object> { { "action", (int)actionTypes.PASS }, { "kickReceiver", mate }, { "kickType", new cRange(5f, 9f) }, { "alongGround", true } }));
        }

        void goal()
        {
            // "team" is the side credited with the goal and "scorerTeam" the scorer's own side;
            // they differ for an own goal.
            string scoring = (string)engineStateInfo["team"];
            string scorerTeam = (string)engineStateInfo["scorerTeam"];
            cPlayer scorer = teams[scorerTeam].players[(int)engineStateInfo["scorer"]];
            bool own = scorerTeam != scoring;
            // The goal comes from the recorded shot only when the scorer took that shot.
            bool fromShot = scorer == lastShooter;
            cTeamStats ts = matchStats.teams[scorerTeam];
            matchStats.teams[scoring].score++;
            // goalType is 300 for an own goal, 2 for a penalty and 1 otherwise; an assist counts
            // only with a goal from the recorded shot.
            record(ts.scorerIDs, ts.scorerInfo, scorer.playerNum, new cScorerInfo
            {
                time = clock, goalType = own ? 300 : fromShot && lastShotPenalty ? 2 : 1, assister = !own && fromShot ? lastAssister : 0
            });
            if (!own)
            {
                // A goal not already counted as a shot, or not as on target, is added here, so
                // each goal a side scores itself counts once in both figures.
                ts.shot += fromShot && lastShotCounted ? 0 : 1;
                ts.shotot += fromShot && lastShotOnTarget ? 0 : 1;
                if (fromShot && lastAssister != 0)
                {
                    teams[scorerTeam].players[lastAssister].updateForm((int)actionTypes.PASS, true, 1f, 5f, 0f);
                }
            }
            scorer.updateForm((int)actionTypes.SHOOT, !own, 1f, 10f, 6f);
            // The conceding side's keeper loses form.
            teams[scoring].getOtherTeam().teamPos[1].updateForm((int)actionTypes.TACKLE, false, 1f, 0f, 2f);
            // Cleared so the same shot cannot be credited to a later goal.
            lastShooter = null;
            currentEvent = MatchEvent.GOAL_SCORED;
            highlight(8f);
            v3d pos = (v3d)engineStateInfo["pos"];
            // The ball rests on the ground, 1 m further out along x than where it crossed.
            ball.kick(new p3d(new v3d(pos.vx + Math.Sign(pos.vx), pos.vy, 0f), new v3d(0f, 0f, 0f)), false, false);
            // After 20 seconds the conceding side kicks off, with players running to their spots.
            after(20f, lineUp(soccerEngine.otherTeam(scoring), false));
        }

        // the player's entry in the figures; his first puts him on the list of ids
        static void record<T>(List<int> ids, Dictionary<int, List<T>> info, int playerNum, T entry)
        {
            // A player's first entry adds him to the list of ids, so that list keeps first-entry
            // order and holds no duplicates.
            if (!info.ContainsKey(playerNum))
            {
                ids.Add(playerNum);
                info[playerNum] = new List<T>();
            }
            info[playerNum].Add(entry);
        }

        // a throw-in, corner, goal kick, penalty or free kick is set up: the ball placed, the sides
        // in their places, the taker at the ball; substitutions and tactics changes are made first
        void setUp()
        {
            // After a foul the side in possession takes the kick; for the other restarts the info
            // names the side.
            engineTypes kind = (engineTypes)engineState;
            bool foul = kind == engineTypes.PENALTY || kind == engineTypes.FREEKICK;
            string taking = foul ? teamInPlay : (string)engineStateInfo["team"];
            cTeam takingTeam = teams[taking];
            v3d pos = v3d.clone((v3d)engineStateInfo[foul ? "foulPos" : "pos"]);
            pos.vz = 0f;
            // A penalty is taken from 41 m along the attacking direction, whatever the foul spot.
            if (kind == engineTypes.PENALTY)
            {
                pos = new v3d(41f * takingTeam.goalDirection, 0f, 0f);
            }
            clampToPitch(pos, 0.1f);
            // After a foul, the fouled player takes the kick if he is still on the pitch, and he
            // is not substituted.
            int stay = foul && takingTeam.teamPos.ContainsValue(onBall) ? playerOnBall : 0;
            // A substitution swaps this state for a substitution state that resumes this same
            // set-up state 8 s later, so setUp runs again then and may substitute again. Penalties
            // are never held up for a substitution.
            if (kind != engineTypes.PENALTY && aiSubstitution(stay))
            {
                return;
            }
            // Tactics changes take effect now, at a stoppage, for both sides.
            foreach (cTactics[] t in tactics.Values)
            {
                if (t[1].pending)
                {
                    t[0].inst.copy(t[1].inst);
                }
                t[0].pending = t[1].pending = false;
            }
            // Goal kicks go to the keeper, penalties to the best penalty taker and corners to the
            // best passer, keepers excluded. A foul's kick goes to the fouled player; otherwise
            // the nearest player to the ball who is not the keeper takes it.
            cPlayer taker = kind == engineTypes.GOALKICK ? takingTeam.teamPos[1]
                : kind == engineTypes.PENALTY ? takingTeam.teamPos.Values.Where(p => p.teamPos != 1).OrderByDescending(p => p.attributes.penalties).First()
                : kind == engineTypes.CORNER ? takingTeam.teamPos.Values.Where(p => p.teamPos != 1).OrderByDescending(p => p.attributes.passing).First()
                : stay != 0 ? onBall
                : takingTeam.getClosestPlayer(pos, 0f, new List<int> { takingTeam.teamPos[1].playerNum }).player;
            ball.kick(new p3d(pos, new v3d(0f, 0f, 0f)), false, false);
            taker.formationsToPos(pos, taking, new cFormationOptions { speed = 6f });
            if (kind == engineTypes.PENALTY)
            {
                foreach (cTeam t in teams.Values)
                {
                    foreach (cPlayer p in t.teamPos.Values)
                    {
                        // Any outfield player whose run ends in the area runs out to 33 m, keeping
                        // his width, and the defending keeper goes to 51.5 m.
                        v3d at = cRun.pos(p.run, p.run.stop);
                        if (p.teamPos != 1 && soccerEngine.inPenaltyArea(at, takingTeam.goalDirection))
                        {
                            p.runTo(new v3d(33f * takingTeam.goalDirection, at.vy, 0f), 6f);
                        }
                    }
                }
                takingTeam.getOtherTeam().teamPos[1].runTo(new v3d(51.5f * takingTeam.goalDirection, 0f, 0f), 6f);
            }
            // The taker runs to 0.5 m behind the ball; move returns when he arrives.
            float arrive = taker.move(v3d.sub(pos, new v3d(0.5f * takingTeam.goalDirection, 0f, 0f)), 1, 6f);
            if (kind == engineTypes.CORNER)
            {
                matchStats.teams[taking].corner++;
            }
            currentEvent = kind == engineTypes.THROWIN ? MatchEvent.THROW_IN : kind == engineTypes.CORNER ? MatchEvent.CORNER
                : kind == engineTypes.GOALKICK ? MatchEvent.GOAL_KICK : kind == engineTypes.PENALTY ? MatchEvent.PENALTY : MatchEvent.FREE_KICK;
            // The set-up lasts at least 4 s for a throw-in, 10 for a penalty, 6 for a goal kick
            // and 7 for the others, or until the taker arrives plus 0.5 s if that is longer. A
            // corner taker arriving in 9 s gives 9.5.
            float least = kind == engineTypes.THROWIN ? 4f : kind == engineTypes.PENALTY ? 10f : kind == engineTypes.GOALKICK ? 6f : 7f;
            after(Math.Max(least, arrive + 0.5f), new cPlayResult
            {
                engineState = (int)engineTypes.OUT, teamInPlay = taking, playerOnBall = taker.playerNum,
                engineStateInfo = new Dictionary<string, object> { { "type", "restart" }, { "restart", engineState }, { "pos", pos } }
            });
        }

        // the restart kick, by its kind
        void restartKick()
        {
            cRandom rand = soccerEngine.rand;
            engineTypes kind = (engineTypes)restart;
            v3d pos = (v3d)engineStateInfo["pos"];
            cPlayer taker = onBall;
            cTeam takingTeam = taker.team;
            int dir = takingTeam.goalDirection;
            // Taker and ball are set at rest at the restart spot, 0.5 m apart.
            taker.run = new cRun(v3d.sub(pos, new v3d(0.5f * dir, 0f, 0f)), new v3d(0f, 0f, 0f));
            ball.kick(new p3d(pos, new v3d(0f, 0f, 0f)), false, false);
            // The distance to the centre of the goal the taking side attacks.
            float goalDist = v3d.dist(pos, new v3d(52f * dir, 0f, 0f));
            cPlayResult res;
            if (kind == engineTypes.THROWIN)
            {
                // A throw goes to the team-mate, not the keeper, nearest a point 8 m forward and
                // 40% closer to the centre line.
                v3d look = new v3d(pos.vx + 8f * dir, pos.vy * 0.6f, 0f);
                cPlayer mate = takingTeam.getClosestPlayer(look, 0f, new List<int> { taker.playerNum, takingTeam.teamPos[1].playerNum }).player;
                res = taker.longKick(mate.getPosition(0f), 0.6f, 2f, "", null, null, true, 30f, true);
                res.action = (int)actionTypes.THROWIN;
                currentEvent = MatchEvent.THROW_IN_TAKEN;
            }
            else if (kind == engineTypes.CORNER || (kind == engineTypes.FREEKICK && pos.vx * dir > 25f && (goalDist > 28f || Math.Abs(pos.vy) > 20f)))
            {
                // Corners are crossed to a random point 41-49 m ahead and within 8 m of the centre
                // line. So are free kicks over 25 m into the attacking half that are more than 28
                // m from goal or more than 20 m wide.
                v3d target = v3d.pitchPos(dir, new v3d(41f + rand.Float() * 8f, (rand.Float() * 2f - 1f) * 8f, 0f));
                res = taker.longBall(new Dictionary<string, object> { { "passPos", target }, { "radius", 3f }, { "curl", taker.getCrossCurl(target) },
                    { "angle", 0.45f }, { "pruneUp", takingTeam.homeAway } });
                currentEvent = kind == engineTypes.CORNER ? MatchEvent.CORNER_KICKED : MatchEvent.FREE_KICK_KICKED;
            }
            else if (kind == engineTypes.PENALTY)
            {
                // The opponents' outfield players are left out of the penalty shot's reckoning.
                res = taker.shoot(new Dictionary<string, object> { { "specialType", 3 }, { "ignorePlayers", outfield(takingTeam.getOtherTeam()) } });
                currentEvent = MatchEvent.PENALTY_KICKED;
            }
            else if (kind == engineTypes.FREEKICK && goalDist < 28f && rand.Float() < 0.7f)
            {
                // A free kick within 28 m of goal is shot with chance 0.7; otherwise it falls to
                // the keeper case or to orchestrate.
                res = taker.shoot(new Dictionary<string, object> { { "specialType", 2 } });
                currentEvent = MatchEvent.FREE_KICK_KICKED;
            }
            else if (taker.teamPos == 1)
            {
                var passes = new List<cDecisionScore>();
                taker.getBestPassScore(passes, new float[1]);
                // A keeper taking the kick plays his best pass only when it scores above 0.5 and a
                // 0.4 chance comes up. Otherwise he plays a long ball to a random point up to 20 m
                // into the attacking half and up to 25 m either side.
                res = passes.Count > 0 && passes[0].score > 0.5f && rand.Float() < 0.4f ? taker.pass(passes[0].options)
                    : taker.longBall(new Dictionary<string, object> { { "passPos", v3d.pitchPos(dir, new v3d(rand.Float() * 20f, (rand.Float() * 2f - 1f) * 25f, 0f)) },
                        { "radius", 8f }, { "angle", -1f }, { "pruneUp", takingTeam.homeAway } });
                currentEvent = kind == engineTypes.GOALKICK ? MatchEvent.GOAL_KICK_KICKED : MatchEvent.FREE_KICK_KICKED;
            }
            else
            {
                res = taker.orchestrate();
                currentEvent = MatchEvent.FREE_KICK_KICKED;
            }
            // Penalties, corners and kicks within 30 m of goal are highlighted.
            if (kind == engineTypes.PENALTY || kind == engineTypes.CORNER || goalDist < 30f)
            {
                highlight(res.t + 4f);
            }
            act(res);
        }

        static List<int> outfield(cTeam team)
        {
            // The playerNums of the side's players on the pitch, with the keeper left out.
            return team.teamPos.Values.Where(p => p.teamPos != 1).Select(p => p.playerNum).ToList();
        }

        void card()
        {
            cTeam team = teams[(string)engineStateInfo["team"]];
            cPlayer player = team.players[(int)engineStateInfo["playerNum"]];
            cTeamStats ts = matchStats.teams[team.homeAway];
            referee.refState = RefState.Booking;
            // A yellow or a second yellow is booked as a yellow; a red or a second yellow is
            // booked as a red and leads to a sending-off.
            if (engineState != (int)engineTypes.RED)
            {
                team.squad.yellowCards[player.playerNum - 1].Add(clock);
                record(ts.ycIDs, ts.ycInfo, player.playerNum, clock);
                player.updateForm((int)actionTypes.TACKLE, false, 1f, 0f, 3f);
            }
            if (engineState != (int)engineTypes.YELLOW)
            {
                ts.rcIDs.Add(player.playerNum);
                ts.rcInfo[player.playerNum] = clock;
                player.updateForm((int)actionTypes.TACKLE, false, 1f, 0f, 8f);
                sendOff(player);
            }
            // After 4 seconds the restart kept under "kickState" follows at the foul spot.
            after(4f, new cPlayResult
            {
                engineState = (int)engineStateInfo["kickState"], teamInPlay = teamInPlay, playerOnBall = playerOnBall,
                engineStateInfo = new Dictionary<string, object> { { "type", "foul" }, { "foulPos", engineStateInfo["foulPos"] } }
            });
        }

        // off he goes; a keeper sent off leaves his place to the outfield player furthest forward
        void sendOff(cPlayer player)
        {
            cTeam team = player.team;
            player.isSentOff = true;
            // Leaving teamPos takes him out of shapes, line-ups, fitness loss and aiSubstitution's
            // choice.
            team.teamPos.Remove(player.teamPos);
            player.move(new v3d(0f, -44f, 0f), 1, 3f);
            // A keeper's slot goes to the remaining player with the highest slot number, who then
            // holds slot 1; his old slot is left empty.
            if (player.teamPos == 1 && team.teamPos.Count > 0)
            {
                cPlayer keeper = team.teamPos.Values.OrderByDescending(q => q.teamPos).First();
                team.teamPos.Remove(keeper.teamPos);
                keeper.teamPos = 1;
                team.teamPos[1] = keeper;
            }
        }

        void injury()
        {
            cTeam team = teams[(string)engineStateInfo["team"]];
            cPlayer player = team.players[(int)engineStateInfo["playerNum"]];
            cTeamStats ts = matchStats.teams[team.homeAway];
            record(ts.injIDs, ts.injInfo, player.playerNum, new cInjInfo { injLen = (int)engineStateInfo["injLen"], injType = (int)engineStateInfo["injID"], time = clock });
            physio.physioState = PhysioState.RunningOn;
            v3d at = player.getPosition(0f);
            // The physio runs at speed 5 from where he is to 1 m past the player along x; the
            // state lasts until he arrives, and at least 5 s.
            physio.run = cRun.line(cRun.pos(physio.run, 0f), new v3d(at.vx + 1f, at.vy, 0f), 5f, 0f);
            after(Math.Max(5f, physio.run.stop), new cPlayResult { engineState = (int)engineTypes.PHYSIO, engineStateInfo = engineStateInfo, teamInPlay = teamInPlay, playerOnBall = playerOnBall });
        }

        // after treatment a player out for more than three days goes off when there is a substitute
        // to bring on; otherwise he plays on, slowed
        void treatment()
        {
            physio.physioState = PhysioState.Treating;
            cTeam team = teams[(string)engineStateInfo["team"]];
            cPlayer player = team.players[(int)engineStateInfo["playerNum"]];
            // Play resumes with the state and info kept under "foulEs" and "foulEsi".
            var next = new cPlayResult
            {
                engineState = (int)engineStateInfo["foulEs"], engineStateInfo = (Dictionary<string, object>)engineStateInfo["foulEsi"],
                teamInPlay = teamInPlay, playerOnBall = playerOnBall
            };
            // A substitution needs an injury of over 3 days, the player still on the pitch and not
            // on the ball, and a free bench player.
            cPlayer on = (int)engineStateInfo["injLen"] > 3 && team.teamPos.ContainsValue(player) && playerOnBall != player.playerNum ? substitute(team, player) : null;
            if (on == null)
            {
                // Otherwise he plays on at 0.8 of his pace; either way treatment takes 10 s.
                player.paceScale = 0.8f;
                after(10f, next);
                return;
            }
            after(10f, subState(team, player, on, next));
        }

        // the bench player to come on for off: a keeper for a keeper, else the nearest in position
        cPlayer substitute(cTeam team, cPlayer off)
        {
            // At most 3 substitutions a side.
            if (team.subsUsed >= 3)
            {
                return null;
            }
            // position is a set of bits and Log2 gives its highest; a keeper (position 1) gets -1,
            // and only keepers replace him.
            int line = off.attributes.position == 1 ? -1 : System.Numerics.BitOperations.Log2((uint)Math.Max(1, off.attributes.position));
            // Players not yet played are ordered by how far their highest bit is from that of the
            // player going off, then by playerNum. For an off player of position 4 (bit 2), bench
            // players of 8 and 2 tie at 1 and the lower number comes on; null when nobody fits.
            return team.playerCache.Values.Where(p => !team.played.Contains(p.playerNum) && (p.attributes.position == 1) == (line < 0))
                .OrderBy(p => Math.Abs(System.Numerics.BitOperations.Log2((uint)Math.Max(1, p.attributes.position)) - line)).ThenBy(p => p.playerNum).FirstOrDefault();
        }

        static cPlayResult subState(cTeam team, cPlayer off, cPlayer on, cPlayResult resume)
        {
            // The resume result is carried in the info so that substitute() can hand play back to
            // it.
            return new cPlayResult
            {
                engineState = (int)engineTypes.SUBSTITUTION, teamInPlay = resume.teamInPlay, playerOnBall = resume.playerOnBall,
                engineStateInfo = new Dictionary<string, object>
                {
                    { "team", team.homeAway }, { "playersOff", new List<int> { off.playerNum } }, { "playersOn", new List<int> { on.playerNum } }, { "resume", resume }
                }
            };
        }

        // from the hour on, at a stoppage, a side may take off its most tired outfield player
        // (not the restart's taker)
        bool aiSubstitution(int taker)
        {
            // 3300 match seconds is 55:00.
            if (clock < 3300f)
            {
                return false;
            }
            foreach (cTeam t in teams.Values)
            {
                // Each side's least-fit outfield player, other than the taker, is taken off with
                // chance 0.12 if a substitute fits. The first side that substitutes ends the
                // search for this stoppage.
                cPlayer off = t.teamPos.Values.Where(p => p.teamPos != 1 && p.playerNum != taker)
                    .OrderBy(p => matchStats.teams[t.homeAway].playerStats[p.playerNum].fitness).ThenBy(p => p.playerNum).FirstOrDefault();
                if (off == null || soccerEngine.rand.Float() > 0.12f)
                {
                    continue;
                }
                cPlayer on = substitute(t, off);
                if (on != null)
                {
                    // The current state is swapped in place for the substitution, which runs at
                    // once and resumes this set-up state afterwards.
                    var resume = new cPlayResult { engineState = engineState, engineStateInfo = engineStateInfo, teamInPlay = teamInPlay, playerOnBall = playerOnBall };
                    cPlayResult sub = subState(t, off, on, resume);
                    engineState = sub.engineState;
                    engineStateInfo = sub.engineStateInfo;
                    substitute();
                    return true;
                }
            }
            return false;
        }

        void substitute()
        {
            cTeam team = teams[(string)engineStateInfo["team"]];
            // off and on are paired by index.
            List<int> off = (List<int>)engineStateInfo["playersOff"], on = (List<int>)engineStateInfo["playersOn"];
            for (int i = 0; i < off.Count; i++)
            {
                cPlayer goingOff = team.playerCache[off[i]], comingOn = team.playerCache[on[i]];
                // The player coming on takes the slot and counts as played and as a substitution
                // used. He starts at rest at (0, -39.5) and runs to his shape target, while the
                // other player walks to (0, -44).
                comingOn.teamPos = goingOff.teamPos;
                team.teamPos[comingOn.teamPos] = comingOn;
                team.played.Add(comingOn.playerNum);
                team.subsUsed++;
                comingOn.run = new cRun(new v3d(0f, -39.5f, 0f), new v3d(0f, 0f, 0f));
                comingOn.runTo(team.shapeTarget(comingOn, ball.getPosition(0f), team.homeAway == teamInPlay), 5f);
                goingOff.move(new v3d(0f, -44f, 0f), 1, 3f);
                matchStats.teams[team.homeAway].sub.Add(new cSubInfo { playerOn = comingOn.playerNum, playerOff = goingOff.playerNum, time = clock });
            }
            // Play resumes 8 s later with the stored result.
            after(8f, (cPlayResult)engineStateInfo["resume"]);
        }

        // a kick of the shoot-out: the sides take turns, home first, their best penalty takers
        // first; five each, then one each until a round is decided
        void shootoutKick()
        {
            // Home kicks when the total of kicks so far is even.
            int side = (shootoutKicks[0] + shootoutKicks[1]) % 2;
            cTeam kickingTeam = teams[side == 0 ? KEY.home : KEY.away];
            cTeam keepingTeam = kickingTeam.getOtherTeam();
            int dir = kickingTeam.goalDirection;
            // Takers are ordered by penalties rating from high to low, with the keeper last and
            // ties broken by playerNum; after everyone has kicked the order starts again.
            List<cPlayer> order = kickingTeam.teamPos.Values.OrderByDescending(p => p.teamPos == 1 ? -1f : p.attributes.penalties).ThenBy(p => p.playerNum).ToList();
            cPlayer taker = order[shootoutKicks[side] % order.Count];
            foreach (cTeam t in teams.Values)
            {
                foreach (cPlayer p in t.teamPos.Values)
                {
                    // Everyone is set at rest in two rows with x running from playerNum - 6, the
                    // kicking side at y = 4 and the other side at y = -4.
                    p.run = new cRun(new v3d(p.playerNum - 6f, 4f * t.goalDirection * dir, 0f), new v3d(0f, 0f, 0f));
                }
            }
            // The kick is toward the goal the kicking side attacks: taker at 40.5, ball at 41 and
            // keeper at 51.5.
            taker.run = new cRun(new v3d(40.5f * dir, 0f, 0f), new v3d(0f, 0f, 0f));
            keepingTeam.teamPos[1].run = new cRun(new v3d(51.5f * dir, 0f, 0f), new v3d(0f, 0f, 0f));
            ball.kick(new p3d(new v3d(41f * dir, 0f, 0f), new v3d(0f, 0f, 0f)), false, false);
            teamInPlay = kickingTeam.homeAway;
            playerOnBall = taker.playerNum;
            // The keeping side's outfield players are left out of the shot's reckoning.
            cPlayResult res = taker.shoot(new Dictionary<string, object> { { "specialType", 3 }, { "shootout", true }, { "ignorePlayers", outfield(keepingTeam) } });
            if (res.engineState == (int)engineTypes.GOAL)
            {
                matchStats.teams[kickingTeam.homeAway].shootout++;
            }
            shootoutKicks[side]++;
            int homeScored = matchStats.teams[KEY.home].shootout, awayScored = matchStats.teams[KEY.away].shootout;
            int homeKicks = shootoutKicks[0], awayKicks = shootoutKicks[1];
            // With equal kicks of 5 or more, any difference decides it. Within five kicks each, a
            // side is out when its score plus its kicks left cannot reach the other side's score:
            // home 3 from 3 against away 0 from 3 gives 0 + 2 < 3, so it is done.
            bool done = homeKicks == awayKicks && homeKicks >= 5 ? homeScored != awayScored
                : homeKicks <= 5 && awayKicks <= 5 && (homeScored + 5 - homeKicks < awayScored || awayScored + 5 - awayKicks < homeScored);
            highlight(res.t + 4f);
            // Each kick lasts its flight plus 4 s, then comes full time or the next kick.
            after(res.t + 4f, new cPlayResult { engineState = (int)(done ? engineTypes.FULLTIME : engineTypes.SHOOTOUT), teamInPlay = keepingTeam.homeAway });
        }
    }
}
