using System;
using System.Collections.Generic;
using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// One match: its sides, ball, officials and figures, and the engine state machine that update
    /// runs. Engine states are numbered as Enums.engineTypes lists; "time" is the sim time at which
    /// the current state began, and each state lasts timeTaken.
    /// </summary>
    public class cMatch
    {
        public static cMatch instance;

        public cSoccerEngine soccerEngine;
        public SeController seController;
        public SeFixtureInfo.SeFixtureInfoData fixtureInfo;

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
        public float timeTaken;
        public int engineState;
        public int prevEngineState;
        public int nextEngineState;
        public Dictionary<string, object> engineStateInfo;
        public Dictionary<string, object> prevEngineStateInfo;
        public float prevStateTime;
        public int prevAction;
        public int playerOnBall;
        public string teamInPlay;
        public int prevPlayerOnBall;
        public string prevTeamInPlay;

        /// <summary>
        /// How far (sim seconds) the engine runs ahead of the display to find highlights.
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
        public List<cStateSnapshot> stateHistory = new List<cStateSnapshot>();
        public List<cPlayerAnimation> playerAnimations = new List<cPlayerAnimation>();

        public string debugAction;
        public int[] debugCepts = new int[2];

        public cMatch(cSoccerEngine soccerEngine, SeFixtureInfo fixInfo)
        {
            instance = this;
            this.soccerEngine = soccerEngine;
            fixtureInfo = fixInfo.fixtureInfo;
            teams = new Dictionary<string, cTeam>
            {
                { KEY.home, new cTeam(soccerEngine, KEY.home, 0, fixtureInfo.home) },
                { KEY.away, new cTeam(soccerEngine, KEY.away, 1, fixtureInfo.away) }
            };
            ball = new cBall();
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
            commBar = GameObject.Find("OverlayCanvasMatch/MatchOverlay/CommentryBox");
        }

        /// <summary>
        /// Runs the engine up to sim time <paramref name="time"/> (dt is the frame's sim step) and
        /// returns the time reached.
        /// </summary>
        public float update(float time, float dt, bool live)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The match clock, in match seconds, at sim time <paramref name="time"/>.
        /// </summary>
        public float simTimeToMatchTime(float time)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The stateHistory index of the state <paramref name="ahead"/> states after the one
        /// being shown.
        /// </summary>
        public int GetFutureLiveStateIndex(int ahead)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// latest gives the tactics as last set (changes still pending included); otherwise the
        /// tactics in force on the pitch.
        /// </summary>
        public cTactics getTeamTactics(string homeAway, bool latest = false)
        {
            throw new NotImplementedException();
        }

        public bool isSubState(int state)
        {
            throw new NotImplementedException();
        }

        public bool IsCorner()
        {
            throw new NotImplementedException();
        }

        public bool allPlayersOffPitch()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Moves the point, in place, to at least margin inside the touchlines and goal lines.
        /// </summary>
        public void clampToPitch(v3d pos, float margin)
        {
            v3d pitch = soccerEngine.matchSetup.dimensions.pitch;
            pos.vx = Math.Max(-(pitch.vx - margin), Math.Min(pitch.vx - margin, pos.vx));
            pos.vy = Math.Max(-(pitch.vy - margin), Math.Min(pitch.vy - margin, pos.vy));
        }

        public void AddPlayerAnimation(cPlayerAnimation animation)
        {
            playerAnimations.Add(animation);
        }

        public void AddPlayerAnimation(cPlayer player, PlayerAnimation animation, float time)
        {
            playerAnimations.Add(new cPlayerAnimation(player, animation, time));
        }
    }
}
